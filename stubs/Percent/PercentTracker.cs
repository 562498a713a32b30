// Stand-in for the studio SDK's PercentTracker (Percent.Event), a component the managers add to themselves:
// each trigger call writes one line, e.g. "[tracker] triggerSeeAdsReward".
using System;
using UnityEngine;

namespace Percent.Event
{
    public class PercentTracker : MonoBehaviour
    {
        public void triggerSeeAdsReward()
        {
            Console.WriteLine("[tracker] triggerSeeAdsReward");
        }

        public void triggerSeeAdsInterstitial()
        {
            Console.WriteLine("[tracker] triggerSeeAdsInterstitial");
        }

        public void triggerInAppPurchase(string productName)
        {
            Console.WriteLine("[tracker] triggerInAppPurchase " + productName);
        }
    }
}
