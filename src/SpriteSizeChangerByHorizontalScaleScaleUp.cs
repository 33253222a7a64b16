using UnityEngine;

public class SpriteSizeChangerByHorizontalScaleScaleUp : MonoBehaviour
{
    public float baseAspectRatio;

    /// <summary>
    /// On a screen narrower than the base, the sprite grows by the base over the camera's aspect;
    /// it is never scaled down.
    /// </summary>
    void OnEnable()
    {
        float factor = baseAspectRatio / Camera.main.aspect;
        if (factor > 1)
        {
            transform.localScale = transform.localScale * factor;
        }
    }
}
