// Stand-in for the Chartboost SDK: no ad network is reached; it prints what it does.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
        public override string ToString() => "Default";
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost interstitial cached at " + location);
        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost interstitial shown at " + location);
    }
}
