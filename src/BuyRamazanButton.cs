/*
 * On click, passes the request to ClickBuyRamazan on the BuyRamazan singleton.
 */
using UnityEngine;

public class BuyRamazanButton : MonoBehaviour
{
    void OnClick()
    {
        Singleton<BuyRamazan>.Instance.ClickBuyRamazan();
    }

}
