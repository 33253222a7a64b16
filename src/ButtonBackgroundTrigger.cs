using UnityEngine;

/// <summary>
/// Forwards a mouse press on this collider to the linked button.
/// </summary>
public class ButtonBackgroundTrigger : MonoBehaviour
{
    public ButtonControlGUITexture trigger;
    void OnMouseDown()
    {
        trigger.trigger();
    }
}
