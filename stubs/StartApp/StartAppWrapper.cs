// Stand-in for the StartApp ads SDK: a loaded ad is "shown" by printing and counting it; no ad is
// ever on screen to close.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static int adsShown;
        static bool loaded;

        public static void init() { }
        public static void loadAd() { loaded = true; }

        public static void showAd()
        {
            if (!loaded) return;
            loaded = false;
            adsShown++;
            Debug.Log("[ad " + adsShown + "]");
        }

        public static bool onBackPressed(string gameObjectName) { return false; }
    }
}
