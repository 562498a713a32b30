// Stand-in for the studio SDK's analytics (Percent.Event.GAManager): each SendEvent_X call writes one line
// "[analytics] X" with its value if it has one, e.g. "[analytics] Clear 3".
using System;
using System.Runtime.CompilerServices;

namespace Percent.Event
{
    public class GAManager
    {
        public static GAManager Instance { get; } = new GAManager();

        /// <summary>
        /// Each event is only written to the console, its name taken from the calling method's name
        /// after the SendEvent_ prefix; nothing is sent on to an analytics service.
        /// </summary>
        private static void Send(string value = null, [CallerMemberName] string method = "")
        {
            string name = method.Substring("SendEvent_".Length);
            Console.WriteLine("[analytics] " + name + (value == null ? "" : " " + value));
        }

        public void SendEvent_Clear(int stage) => Send(stage.ToString());
        public void SendEvent_SpReset() => Send();
        public void SendEvent_LegendSatelliteRent() => Send();
        public void SendEvent_BuySp() => Send();
        public void SendEvent_BuySpaceship() => Send();
        public void SendEvent_BuyGoldSpaceship(int count) => Send(count.ToString());
        public void SendEvent_BuyNormalCoreBox() => Send();
        public void SendEvent_BuyNormalMutiCoreBox() => Send();
        public void SendEvent_BuyPremiumCoreBox() => Send();
        public void SendEvent_BuyPremiumMutiCoreBox() => Send();
        public void SendEvent_BuyNormalGoldBox() => Send();
        public void SendEvent_BuyRareGoldBox() => Send();
        public void SendEvent_BuyGodGoldBox() => Send();
        public void SendEvent_BuyCrystal10() => Send();
        public void SendEvent_BuyCrystal120() => Send();
        public void SendEvent_BuyCrystal650() => Send();
        public void SendEvent_BuyCrystal1400() => Send();
        public void SendEvent_BuyCrystal4500() => Send();
        public void SendEvent_BuyCrystal8000() => Send();
        public void SendEvent_BuyNoadsPack() => Send();
        public void SendEvent_BuySpaceShipPack() => Send();
        public void SendEvent_BuyLegendSatellitePack() => Send();
        public void SendEvent_BuyLegendSpaceshipPack() => Send();
    }
}
