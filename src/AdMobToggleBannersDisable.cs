/*
 * Removes any banner on screen through AdmobShowBanner whenever this object is disabled.
 */
using UnityEngine;

public class AdMobToggleBannersDisable : MonoBehaviour
{

    void OnDisable()
    {
        AdmobShowBanner.ChangeBannerState(false);
    }
}
