// Stand-in for the ad service, which is not on this machine: no ad is ever ready, unless a test's own call says so.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isShowing;
        public static bool ready;

        public static bool IsReady() => ready;

        public static void Show()
        {
            if (ready)
                isShowing = true;
        }
    }
}
