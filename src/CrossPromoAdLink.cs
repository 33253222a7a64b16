/*
 * On a mouse press, opens crossPromoAdress with Application.OpenURL, hides this promo object and
 * shows the menu and footer panels again.
 */
using UnityEngine;

public class CrossPromoAdLink : MonoBehaviour {
    public string crossPromoAdress;
    public GameObject MenuPanel;
    public GameObject FooterPanel;
    void OnMouseDown()
    {
        Debug.Log("Show URL");
        Application.OpenURL(crossPromoAdress);
        gameObject.SetActive(false);
        MenuPanel.SetActive(true);
        FooterPanel.SetActive(true);
    }
}
