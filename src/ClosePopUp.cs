/*
 * On click, deactivates the popup's GameObject.
 */
using UnityEngine;


public class ClosePopUp : MonoBehaviour
{
    public Transform popup;
    void OnClick()
    {
        popup.gameObject.SetActive(false);
    }
}
