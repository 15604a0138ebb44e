// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that cannot run here.
// An ad is loaded unless a test says none is; Show says which placement it shows.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isLoaded = true;
        public static bool IsReady() => isLoaded;
        public static void Show(string placementId) => Console.WriteLine("Advertisement shows " + placementId);
    }
}
