using UnityEngine;
using Parse;

/// <summary>
/// Copies the promo settings from the server's config; internetConnected is set only once they
/// have come.
/// </summary>
public class ParseManager : MonoBehaviour
{
    public static bool internetConnected;
    public static bool PromoBig_Active;
    public static bool PromoBig_ShowEachLoad;
    public static ParseFile PromoBig_ImageAndroid;
    public static string PromoBig_GooglePlayLink;

    void Start()
    {
        ParseConfig.GetAsync().ContinueWith(t =>
        {
            if (t.IsFaulted)
            {
                return;
            }
            PromoBig_Active = t.Result.Get<bool>("PromoBig_Active");
            PromoBig_ShowEachLoad = t.Result.Get<bool>("PromoBig_ShowEachLoad");
            PromoBig_ImageAndroid = t.Result.Get<ParseFile>("PromoBig_ImageAndroid");
            PromoBig_GooglePlayLink = t.Result.Get<string>("PromoBig_GooglePlayLink");
            internetConnected = true;
        });
    }
}
