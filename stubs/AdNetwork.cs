// Stand-in for the mobile ad network's SDK: an interstitial that is ready as soon as it is asked
// for, and a banner; each prints one line of what the player would see.
using System;

namespace AdNetwork
{
    public class InterstitialAd
    {
        public void Load(Action loaded)
        {
            Console.WriteLine("ad: interstitial loaded");
            loaded();
        }

        public void Show()
        {
            Console.WriteLine("ad: interstitial shown");
        }
    }

    public class BannerView
    {
        public void Show()
        {
            Console.WriteLine("ad: banner shown");
        }

        public void Hide()
        {
            Console.WriteLine("ad: banner hidden");
        }
    }
}
