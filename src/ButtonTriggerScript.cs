/*
 * Turns an object on or off when the button is released, and switches the button's sprite between
 * its pressed and normal images during the press. When shouldDelayTrigger is set, presses are
 * ignored for one second after each enable. Scroll views can drive the same press logic through
 * TriggerFromScrollView.
 */
using UnityEngine;

public class ButtonTriggerScript : MonoBehaviour
{


    public bool ShouldActivate = true;
    public GameObject TriggerObject;

    public Sprite onPressTexture;
    /// <summary>
    /// Taken from the renderer in Awake. It is put back on release and on every enable.
    /// </summary>
    private Sprite normalTexture;
    public SpriteRenderer sRenderer;
   
    public bool shouldDelayTrigger;
    bool isTriggerActive = true;

    void Awake()
    {
        if (!sRenderer)
        {
            sRenderer = GetComponent<SpriteRenderer>();
        }
        if (sRenderer)
        {
            normalTexture = sRenderer.sprite;
        }
    }

    void OnEnable()
    {
        if (shouldDelayTrigger)
        {
            isTriggerActive = false;
            // isTriggerActive stays false until _ActivateTrigger runs one second later. Down and
            // up presses in between are ignored, so TriggerObject is not changed.
            Invoke("_ActivateTrigger", 1);
        }
        if (sRenderer)
        {
            sRenderer.sprite = normalTexture;
        }
    }


    public void TriggerFromScrollView(bool isDown)
    {
        if (sRenderer)
        {
            // The pressed sprite is set for both down and up calls. For an up call, OnPress
            // restores the normal sprite, but only while the trigger is active.
            sRenderer.sprite = onPressTexture;
        }
        OnPress(isDown);
    }

    void OnPress(bool isDown)
    {
        if (isTriggerActive)
        {
            if (!isDown)
            {
                if (sRenderer)
                {
                    sRenderer.sprite = normalTexture;
                }
                if (ShouldActivate)
                {
                    TriggerObject.SetActive(true);
                }
                else
                {
                    TriggerObject.SetActive(false);
                }
            }
            else
            {
                if (sRenderer)
                {
                    sRenderer.sprite = onPressTexture;
                
                }
            }
        }
    }

    void _ActivateTrigger()
    {
        isTriggerActive = true;
    }

}
