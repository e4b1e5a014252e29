// Stand-in for the Flurry analytics SDK (only the members FA.cs calls): no data is sent; the
// session start is written to the log when the log level lets it through.
using UnityEngine;

namespace Analytics
{
    public interface IAnalytics
    {
        void SetLogLevel(LogLevel level);
        void StartSession(string iosApiKey, string androidApiKey);
    }

    public class Flurry : MonoSingleton<Flurry>, IAnalytics
    {
        LogLevel logLevel = LogLevel.CriticalOnly;

        public void SetLogLevel(LogLevel level) { logLevel = level; }

        public void StartSession(string iosApiKey, string androidApiKey)
        {
            if (logLevel >= LogLevel.Debug)
                Debug.Log("Flurry: session started (iOS key \"" + iosApiKey + "\", Android key \"" + androidApiKey + "\")");
        }
    }
}
