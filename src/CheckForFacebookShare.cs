/*
 * When enabled, destroys its own object if the matching share has already been done. isForCoin
 * chooses between GameManager's coin flags and HornManager's horn flags. isFacebookShare chooses
 * between Facebook sharing and tweeting.
 */
using UnityEngine;

public class CheckForFacebookShare : MonoBehaviour
{
    public bool isFacebookShare;
    public bool isForCoin;



    void OnEnable()
    {
        if (isForCoin)
        {
            if (isFacebookShare)
            {
                if (GameManager.isShared())
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                if (GameManager.isTwitted())
                {
                    Destroy(gameObject);
                }
            }
        }
        else
        {
            if (isFacebookShare)
            {
                if (HornManager.IsSharedForHorn())
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                if (HornManager.IsTweetedForHorn())
                {
                    Destroy(gameObject);
                }
            }
        }

    }
}
