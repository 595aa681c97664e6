// A stand-in for the interstitial ad network's component (on ChartboostExample): it counts the ads shown.
using UnityEngine;

public class AdInterstitial : MonoBehaviour
{
    public int shown;

    public void showCharboostAdd()
    {
        shown++;
        Debug.Log("Ad stand-in: interstitial shown");
    }
}
