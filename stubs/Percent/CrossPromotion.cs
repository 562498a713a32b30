// Stand-in for the studio SDK's cross promotion (Percent.CrossPromotion): an interstitial may always be shown;
// a shown one is reported with one line.
using System;

namespace Percent
{
    public static class CrossPromotion
    {
        public static bool isInterstitialShowable()
        {
            return true;
        }

        public static void reportShowInterstitial()
        {
            Console.WriteLine("[crosspromotion] reportShowInterstitial");
        }
    }
}
