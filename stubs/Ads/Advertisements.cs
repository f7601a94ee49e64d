// Stand-in for Unity Ads: there is no ad network here, so no ad is ever ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => true;
        public static void Initialize(string gameId) => Console.WriteLine("Unity Ads initialized with " + gameId);
        public static bool IsReady() => false;
        public static void Show() => Console.WriteLine("Unity ad shown");
    }
}
