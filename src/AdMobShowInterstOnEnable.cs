/*
 * Shows the interstitial ad through AdMobHandler each time this object becomes active.
 */
using UnityEngine;

public class AdMobShowInterstOnEnable : MonoBehaviour
{

    void OnEnable()
    {
        AdMobHandler.ShowInterstAd();
    }
}
