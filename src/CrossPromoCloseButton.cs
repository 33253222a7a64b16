/*
 * On click, destroys the whole cross-promo parent object.
 */
using UnityEngine;

public class CrossPromoCloseButton : MonoBehaviour
{
    public GameObject crossPromoParent;
    void OnClick()
    {
        Destroy(crossPromoParent);
    }
}
