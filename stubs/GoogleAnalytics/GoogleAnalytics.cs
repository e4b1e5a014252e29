// Stand-in for the Google Analytics plug-in (only the members GASendHit.cs calls): nothing is sent;
// each hit is written to the log as it would be sent.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;

    void Awake() { instance = this; }

    public void LogEvent(string eventCategory, string eventAction)
    {
        Debug.Log("GoogleAnalytics: event \"" + eventCategory + "\" / \"" + eventAction + "\"");
    }

    public void LogScreen(string title)
    {
        Debug.Log("GoogleAnalytics: screen \"" + title + "\"");
    }
}
