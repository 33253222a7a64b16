/*
 * Each time it is enabled, asks EveryplayPrizeHandler for a new offer and fills in the prize panel
 * with the amount and a Turkish or English title. The panel is hidden first and shown only when
 * there is an offer. A watch offer is hidden again if Unity Ads has no ad ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class EveryplayPrizePanel : MonoBehaviour
{

    public GameObject panel;
    public GUIText prizeAmountText;
    public GUIText prizeTypeText;

    EveryplayPrizeHandler.adType adType;
    int prizeAmount;

    void OnEnable()
    {
        panel.SetActive(false);
        adType = EveryplayPrizeHandler.ShowPrizePanel();
        if (adType != EveryplayPrizeHandler.adType.NaN)
        {
            panel.SetActive(true);
            prizeAmount = EveryplayPrizeHandler.GetPrizeAmount();
            prizeAmountText.text = prizeAmount.ToString();
            if (adType == EveryplayPrizeHandler.adType.ShareVideo)
            {
                if (GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
                {
                    prizeTypeText.text = "Paylaş Ve Kazan";
                }
                else
                {
                    prizeTypeText.text = "Share & Win";
                }
            }
            else if (adType == EveryplayPrizeHandler.adType.WatchVideo)
            {
                if (Advertisement.isReady(null))
                {
                    if (GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
                    {
                        prizeTypeText.text = "İzle Ve Kazan";
                    }
                    else
                    {
                        prizeTypeText.text = "Watch & Win";
                    }
                }
                else
                {
                    panel.SetActive(false);
                }
            }
        }
    }


}
