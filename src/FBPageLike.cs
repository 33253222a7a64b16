/*
 * On click, opens a Facebook profile link through Application.OpenURL.
 */
using UnityEngine;

public class FBPageLike : MonoBehaviour
{
    void OnClick()
    {
        Application.OpenURL("fb://profile/FACEBOOK_PAGE_ID");
    }
}
