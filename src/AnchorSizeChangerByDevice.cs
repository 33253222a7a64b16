/*
 * Removes this component from its object as soon as Start runs.
 */
using UnityEngine;

public class AnchorSizeChangerByDevice : MonoBehaviour
{
    public UIAnchor anchor;
    public Vector2 ipadPos;
    public Vector2 widePos;

    void Start()
    {
        Destroy(this);
    }

}
