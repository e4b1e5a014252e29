// Stand-in for the Appodeal ads SDK (only the members MenuScript calls). It plays no video: once
// initialised it reports a loaded video, and show reports shown, finished and closed to the
// registered listener; shown before initialize, it reports that the video failed to load.
namespace AppodealAds.Unity.Common
{
    public interface INonSkippableVideoAdListener
    {
        void onNonSkippableVideoLoaded();
        void onNonSkippableVideoFailedToLoad();
        void onNonSkippableVideoShown();
        void onNonSkippableVideoFinished();
        void onNonSkippableVideoClosed();
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int NON_SKIPPABLE_VIDEO = 128;
        static int initialized;
        static INonSkippableVideoAdListener listener;

        public static void initialize(string appKey, int adTypes)
        {
            initialized |= adTypes;
            if (listener != null && (initialized & NON_SKIPPABLE_VIDEO) != 0) listener.onNonSkippableVideoLoaded();
        }

        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener videoListener)
        {
            listener = videoListener;
            if ((initialized & NON_SKIPPABLE_VIDEO) != 0) listener.onNonSkippableVideoLoaded();
        }

        public static bool show(int adTypes)
        {
            if (listener == null) return false;
            if ((initialized & adTypes & NON_SKIPPABLE_VIDEO) == 0)
            {
                listener.onNonSkippableVideoFailedToLoad();
                return false;
            }
            listener.onNonSkippableVideoShown();
            listener.onNonSkippableVideoFinished();
            listener.onNonSkippableVideoClosed();
            return true;
        }
    }
}
