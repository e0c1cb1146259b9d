// Plain stand-in for the Android ad bridge: no ad service is rebuilt. Each call prints one short
// line, so a run shows what the ad service was asked; an interstitial counts as watched unless a
// test sets AdFails.
using System;

public delegate void AndroidSDKGameEvent<T>(T result);

public class AndroidSDK
{
    public static readonly AndroidSDK Instance = new AndroidSDK();
    public static string IfShowFreeButton = "1";
    public static int FreeGlobal = 1000;
    public static bool AdFails;

    public bool Is_One;

    public void Update_BannerIsShow()
    {
        if (Is_One)
        {
            Is_One = false;
            Console.WriteLine("[ad] banner shown");
        }
    }

    public void CAll_DestroyBannerAd()
    {
        Console.WriteLine("[ad] banner removed");
    }

    public void Pro_InterstitialAdShow(object a, object b, object c, object d)
    {
        Console.WriteLine("[ad] interstitial shown");
    }

    public void CAll_ShowInterstitialAd(AndroidSDKGameEvent<bool> callback)
    {
        Console.WriteLine(AdFails ? "[ad] rewarded ad failed" : "[ad] rewarded ad watched");
        callback(!AdFails);
    }

    public void ShowToast(string text)
    {
        Console.WriteLine("[toast] " + text);
    }
}
