using UnityEngine;

/// <summary>
/// Buys driver 4 through the store; the tournament's first prize unlocks it too.
/// </summary>
public class BuyRamazan : Singleton<BuyRamazan>
{
    public string productId;

    void OnEnable()
    {
        Billing.purchaseSucceededEvent += purchaseSucceeded;
    }

    void OnDisable()
    {
        Billing.purchaseSucceededEvent -= purchaseSucceeded;
    }

    public void ClickBuyRamazan()
    {
        Billing.purchaseProduct(productId);
    }

    void purchaseSucceeded(string sku)
    {
        if (sku == productId)
        {
            StoreScript.boughtIA = true;
            BuyRamazanSucceed();
        }
    }

    public void BuyRamazanSucceed()
    {
        PlayerManager.OpenDriver4();
    }
}
