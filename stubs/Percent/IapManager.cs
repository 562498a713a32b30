// Stand-in for the studio SDK's billing (Percent.Event.IapManager, BoolEvent). No store is available here, so a
// purchase cannot start: it writes a line and, as a native plugin reports it, sends ShowFailToBuyAnim to the
// object named ShopManager; nothing is granted. Only a test's own AnswerPaidForTests(true) makes it answer paid,
// and then the purchase's event is invoked with true.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Percent.Event
{
    public class BoolEvent : UnityEvent<bool>
    {
    }

    public class IapManager : MonoBehaviour
    {
        private static bool answerPaid;

        public static void AnswerPaidForTests(bool paid)
        {
            answerPaid = paid;
        }

        public void buy(int productId, BoolEvent onResult, bool option)
        {
            if (answerPaid)
            {
                Console.WriteLine("[billing] buy " + productId + " paid");
                onResult.Invoke(true);
                return;
            }
            Console.WriteLine("[billing] buy " + productId + " failed: store not available");
            GameObject shop = GameObject.Find("ShopManager");
            if (shop != null)
                shop.SendMessage("ShowFailToBuyAnim");
        }
    }
}
