// Stand-in for the studio SDK's billing (Percent.Event.IapManager, BoolEvent). No store is available here, so a
// purchase cannot start: it writes a line and, as a native plugin reports it, sends ShowFailToBuyAnim to the
// object named ShopManager; nothing is granted, and a restore finds nothing owned. Only a test's own AnswerPaidForTests(true) makes it answer paid,
// and then the purchase's event is invoked with true; what it bought stays owned, as on a store account, across a restart of the game
// until the test makes it unpaid again.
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
        private static readonly System.Collections.Generic.List<int> owned = new System.Collections.Generic.List<int>();

        public static void AnswerPaidForTests(bool paid)
        {
            answerPaid = paid;
            if (!paid) owned.Clear();
        }

        public void buy(int productId, BoolEvent onResult, bool option)
        {
            if (answerPaid)
            {
                Console.WriteLine("[billing] buy " + productId + " paid");
                owned.Add(productId);
                onResult.Invoke(true);
                return;
            }
            Console.WriteLine("[billing] buy " + productId + " failed: store not available");
            GameObject shop = GameObject.Find("ShopManager");
            if (shop != null)
                shop.SendMessage("ShowFailToBuyAnim");
        }

        // The products this store says are owned: only what a paid purchase bought since the test made it paid.
        public int[] GetOwnedProducts()
        {
            Console.WriteLine("[billing] restore: " + owned.Count + " owned");
            return owned.ToArray();
        }
    }
}
