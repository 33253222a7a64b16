/*
 * Picks sprite, local position and scale for iPad or iPhone in Awake, then on Start enables the
 * scaleUp component only on iPad.
 */
using UnityEngine;


public class RadioFrontPanelChanger : MonoBehaviour {

    SpriteRenderer renderer;

    public Sprite iPadSprite;
    public Sprite iPhoneSprite;

    public Vector3 iPhonePos;
    public Vector3 iPadPos;

    public Vector3 iPhoneScale;
    public Vector3 iPadScale;

    public SpriteSizeChangerByHorizontalScaleScaleUp scaleUp;
	void Awake () {
	    renderer = GetComponent<SpriteRenderer>();
        if (DeviceGenerationHandler.IsIPAD())
        {
            // The sprite is set only when a SpriteRenderer is attached; position and scale are
            // applied either way.
            if (renderer)
                renderer.sprite = iPadSprite;

            transform.localPosition = iPadPos;
            transform.localScale = iPadScale;
        }
        else
        {
            if (renderer)
                renderer.sprite = iPhoneSprite;

            transform.localPosition = iPhonePos;
            transform.localScale = iPhoneScale;

        }
	}

    void Start()
    {
        // Runs after every Awake, so scaleUp starts from the iPad position and scale set above;
        // when scaleUp is unset nothing happens.
        if (DeviceGenerationHandler.IsIPAD() && scaleUp)
        {
            scaleUp.enabled = true;
        }
    }
    
}
