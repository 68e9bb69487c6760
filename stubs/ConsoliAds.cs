// The ConsoliAds ad service's stand-in: it shows no ad and only prints which placement was asked for.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowBanner(int placement) => Console.WriteLine("ad: banner " + placement + " asked for, none shown");

    public void ShowInterstitial(int placement) => Console.WriteLine("ad: interstitial " + placement + " asked for, none shown");
}
