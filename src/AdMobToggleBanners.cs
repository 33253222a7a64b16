/*
 * Each time this object is enabled, shows or removes the banner as the activate field says.
 */
using UnityEngine;

public class AdMobToggleBanners : MonoBehaviour
{
    public bool activate;

    void OnEnable()
    {
        AdmobShowBanner.ChangeBannerState(activate);
    }
}
