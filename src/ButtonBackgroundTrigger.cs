/*
 * Passes a mouse press on this object's collider to the trigger method of the linked
 * ButtonControlGUI.
 */
using UnityEngine;

public class ButtonBackgroundTrigger : MonoBehaviour
{
    public ButtonControlGUI trigger;
    void OnMouseDown()
    {
        trigger.trigger();
    }
}
