/*
 * Shows a large promo image from Parse at most once per app run. _ControlPromo checks again every
 * 2 seconds until the tournament screen has loaded and the internet is connected. It then reads a
 * flag in CryptoPlayerPrefsX for each image: an image already shown is dropped unless ParseManager
 * asks to show it on each load. When the promo is active, the image is downloaded, turned into a
 * sprite, and the hidden contents are shown.
 */
using UnityEngine;
using System.Collections;

public class CrossPromoAdManager : MonoBehaviour
{
    public GameObject contents;
    public SpriteRenderer promoImage;


    /// <summary>
    /// Static, so it keeps its value across scene loads. Once it is set, later managers stop at the
    /// first check.
    /// </summary>
    static bool shownThisSession = false;

    void  Start()
    {
        contents.SetActive(false);
        _ControlPromo();
    }

    void _ControlPromo()
    {
        if (shownThisSession) return;

        if (!FBTournamentManager.tournamentScreenLoaded)
        {
            Invoke("_ControlPromo", 2);
            return;
        }
		
		if (!ParseManager.internetConnected)
		{
			Invoke("_ControlPromo", 2f);
			return;
		}

        Parse.ParseFile parseImage = ParseManager.PromoBig_ImageAndroid;
        bool isPromoShown = CryptoPlayerPrefsX.GetBool("ImageShow"+parseImage.Name, false);

        // Destroying the manager ends the checks for this scene. An inactive promo just returns
        // and leaves shownThisSession unset.
        if (isPromoShown &&  !ParseManager.PromoBig_ShowEachLoad)
        {
            Destroy(gameObject);            
            return;
        }

        if (!ParseManager.PromoBig_Active)
        {
            return;
        }

        shownThisSession = true;

        SetImage(parseImage);

        if (!isPromoShown)
        {            
            CryptoPlayerPrefsX.SetBool("ImageShow"+parseImage.Name, true);
        }
    }

    void SetImage(Parse.ParseFile parseImage)
    {
        StartCoroutine(_DownloadImage(parseImage));
    }

    IEnumerator _DownloadImage(Parse.ParseFile image)
    {
        WWW connection = new WWW(image.Url.ToString());
        yield return connection;
        if (connection.error != null)
        {
            // On a download error, contents stay hidden. The session flag and the shown flag were
            // already set before the download started.
            yield break;
        }

        Texture2D loadedImage = connection.texture;
      
        loadedImage.Compress(false);
        promoImage.sprite = Sprite.Create(loadedImage, new Rect(0f, 0f, loadedImage.width, loadedImage.height), new Vector2(0.5f, 0.5f));
        

        contents.SetActive(true);
        Debug.Log("Downloaded Image Format: " + loadedImage.format + " Res: " + loadedImage.width + "x" + loadedImage.height + " Byte Size: " + connection.bytesDownloaded);
        connection.Dispose();
        loadedImage = null;
    }
}
