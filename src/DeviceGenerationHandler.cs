/*
 * In Awake, decides from the main camera's aspect ratio whether the screen counts as iPad-like.
 * The result is stored in PlayerPrefs under isipad and returned by IsIPAD.
 */
using UnityEngine;

public class DeviceGenerationHandler : MonoBehaviour
{
    public static DeviceGenerationHandler instance;
    bool isIPAD;

    void Awake()
    {
        if (PlayerPrefs.GetInt("isipad",0) == 0)
        {
            isIPAD = false;
        }
        else
        {
            isIPAD = true;
        }
        instance = this;
        // The aspect is cut to hundredths. 4:3 gives 133, which falls in 130–138; 16:9 gives 177,
        // which does not. Both branches assign isIPAD.
        int aspectTimes100 = (int)(Camera.main.aspect * 100);
        if (aspectTimes100 >= 130 && aspectTimes100 <= 138)
        {
            isIPAD = true;
        }
        else
        {
            isIPAD = false;

        }
        if (isIPAD)
        {
            PlayerPrefs.SetInt("isipad", 1);
        }
        else
        {
            PlayerPrefs.SetInt("isipad", 0);
        }
    }


    public static bool IsIPAD()
    {
        return instance.isIPAD;
    }




}
