/*
 * Sets up the tweet option each time the purchase pop-up opens. If BuyAbi reports tweet buying as
 * active, the label and button are fully opaque and an active message is shown. Otherwise both are
 * dimmed to alpha 0.22 and a waiting message is shown.
 */
using UnityEngine;

public class BuyAbiPopUp : MonoBehaviour {

    public UILabel tweetLabel;
    public SpriteRenderer tweetButtonRenderer;
    public UILabel tweetInfoLabel;

    string tweetActiveInfo_Tr = "- O GÜN, BU GÜN !";
    string tweetActiveInfo_En = "- IT'S YOUR LUCKY DAY";

    string tweetDeactiveInfo_Tr = "- ŞANSLı GÜNÜ BEKLE";
    string tweetDeactiveInfo_En = "WAIT FOR THE LUCKY DAY";

    void OnEnable()
    {
        if (Singleton<BuyAbi>.Instance.GetTweetBuyActive())
        {
            // Only a Turkish selection gets the Turkish text; every other language gets the
            // English text.
            if (GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
            {
                tweetInfoLabel.text = tweetActiveInfo_Tr;
            }
            else
            {
                tweetInfoLabel.text = tweetActiveInfo_En;
            }
                tweetLabel.alpha = 1f;
            tweetButtonRenderer.color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            if (GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
            {
                tweetInfoLabel.text = tweetDeactiveInfo_Tr;
            }
            else
            {
                tweetInfoLabel.text = tweetDeactiveInfo_En;
            }
            tweetLabel.alpha = 0.22f;
            tweetButtonRenderer.color = new Color(1f, 1f, 1f, 0.22f);
        }
    }
}
