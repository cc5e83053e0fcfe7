// Plain stand-in for the ad service: it shows no ad, and logs where one would be shown.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Debug.Log("Interstitial ad shown");
    }
}
