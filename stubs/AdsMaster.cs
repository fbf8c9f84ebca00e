// Stand-in for the rewarded-ad service (garlavio.ad.AdsMaster). There is no ad network here: it
// prints that an ad would play and reports it watched to the end, unless a test asks for a skip.
using System;
using StandIn;

namespace garlavio.ad
{
    public static class AdsMaster
    {
        /// <summary>
        /// What the next ads report; only tests set it to false.
        /// </summary>
        public static bool WatchedToEnd = true;

        public static void ShowReward(Action<bool> callback)
        {
            Host.Print("[Ad] 보상형 광고 재생 (" + (WatchedToEnd ? "끝까지 시청" : "건너뜀") + ")");
            callback(WatchedToEnd);
        }
    }
}
