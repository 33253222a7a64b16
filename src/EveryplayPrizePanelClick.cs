/*
 * A mouse press on this object's collider acts on the current prize offer through
 * EveryplayPrizeHandler.
 */
using UnityEngine;

public class EveryplayPrizePanelClick : MonoBehaviour {
    void OnMouseDown()
    {
        EveryplayPrizeHandler.ClickedPrizePanel();
    }
}
