// A stand-in for the banner ad network's component (beside add_admob): it shows no ad, it counts them.
using UnityEngine;

public class AdBanner : MonoBehaviour
{
    public int bannersShown;
    public int interstitialsCached;

    public void showBan()
    {
        bannersShown++;
        Debug.Log("Ad stand-in: banner shown");
    }

    public void recacheInter()
    {
        interstitialsCached++;
        Debug.Log("Ad stand-in: interstitial cached");
    }
}
