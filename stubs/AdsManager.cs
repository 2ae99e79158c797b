// Stand-in for the ad service's manager, which is not rebuilt: it prints what it would do and keeps
// itself across scene loads.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    void Awake ()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void ShowInterstitial ()
    {
        Debug.Log("AdsManager: show interstitial");
    }

    public void RequestInterstitial ()
    {
        Debug.Log("AdsManager: request interstitial");
    }
}
