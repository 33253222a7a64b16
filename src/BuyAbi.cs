using UnityEngine;

/// <summary>
/// Unlocks driver 4 for coins, or for a tweet on the lucky day of the week.
/// </summary>
public class BuyAbi : Singleton<BuyAbi>
{
    public enum BuyMethods
    {
        Money,
        Tweet,
    }

    public int price;
    public System.DayOfWeek luckyDay;
    public string tweetUrl;

    public bool GetTweetBuyActive()
    {
        return System.DateTime.Now.DayOfWeek == luckyDay;
    }

    /// <summary>
    /// Does nothing when the balance is short of the price, or when tweeting off the lucky day.
    /// </summary>
    public void BuyAbiWith(BuyMethods method)
    {
        if (method == BuyMethods.Money)
        {
            if (PlayerManager.GetMoney() >= price)
            {
                PlayerManager.GainMoney(-price);
                PlayerManager.OpenDriver4();
            }
        }
        else if (GetTweetBuyActive())
        {
            Application.OpenURL(tweetUrl);
            PlayerManager.OpenDriver4();
        }
    }
}
