/*
 * On a click, logs and opens the address held in ParseManager.PromoBig_GooglePlayLink.
 */
using UnityEngine;


public class PromoButton : MonoBehaviour {
    void OnClick()
    {
        Debug.Log("Promo Button Click");
        Application.OpenURL(ParseManager.PromoBig_GooglePlayLink);
    }
}
