using UnityEngine;

/// <summary>
/// Base of the sprite buttons: ButtonProperties runs every frame to update the look, and trigger
/// is the button's action.
/// </summary>
public abstract class ButtonControlGUI : MonoBehaviour
{
    public Sprite normalTexture;
    public Sprite onPressTexture;
    public Sprite hoverTexture;
    public AudioSource buttonSound;

    void Update()
    {
        ButtonProperties();
    }

    public virtual void ButtonProperties()
    {
    }

    public abstract void trigger();
}
