// Stand-in for the studio SDK's ads (Percent.Event.MopubCommunicator, MopubCallback): loading makes an ad ready;
// showing a ready one writes a line, calls back as watched and leaves none ready. Reached through
// MySingleton<MopubCommunicator>.Instance or MopubCommunicator.Instance (the same object).
using System;

namespace Percent.Event
{
    public delegate void MopubCallback();

    public class MopubCommunicator : MySingleton<MopubCommunicator>
    {
        private bool videoReady;
        private bool interstitialReady;

        public void loadVideo()
        {
            videoReady = true;
            Console.WriteLine("[ads] rewarded video loaded");
        }

        public bool hasVideo()
        {
            return videoReady;
        }

        public void showVideo(MopubCallback callback)
        {
            if (!videoReady)
                return;
            videoReady = false;
            Console.WriteLine("[ads] rewarded video shown");
            callback();
        }

        public void loadInterstitial()
        {
            interstitialReady = true;
            Console.WriteLine("[ads] interstitial loaded");
        }

        public bool hasInsterstital()
        {
            return interstitialReady;
        }

        public void showInterstitial(Action<bool> callback)
        {
            if (!interstitialReady)
                return;
            interstitialReady = false;
            Console.WriteLine("[ads] interstitial shown");
            callback(true);
        }
    }
}
