/*
 * Stand-in for the ad plug-in: showing an interstitial prints a line.
 */
using UnityEngine;

public class Ads
{
    public static Ads ads = new Ads();

    public void showAdMobInterstitialOnly()
    {
        Debug.Log("[ads] interstitial");
    }
}
