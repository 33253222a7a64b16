/*
 * Sets the NGUI panel clip region on Start from iPad or iPhone values chosen by
 * DeviceGenerationHandler.
 */
using UnityEngine;


public class PanelClipPerDevice : MonoBehaviour {
    public float iphoneSize = 12.75f;
    public float iphoneCenter = -6.5f;

    public float ipadSize = 16;
    public float ipadCenter = -7.5f;
    // Use this for initialization
    void Start () {
        if(DeviceGenerationHandler.IsIPAD()) {
            // The Vector4 is center x, center y, width, height, so only the x center and the width
            // vary by device; the height stays 16.
            gameObject.GetComponent<UIPanel>().baseClipRegion = new Vector4(ipadCenter, 0f, ipadSize, 16f);
        }
        else {
            gameObject.GetComponent<UIPanel>().baseClipRegion = new Vector4(iphoneCenter, 0f, iphoneSize, 16f);
        }
	}
    
}
