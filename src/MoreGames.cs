/*
 * On a click, logs and opens a fixed store page through Application.OpenURL.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

    void OnClick()
    {
        Debug.Log("More Games Button Click");
        Application.OpenURL("market://details?id=syritia.game.dolmusdriver");
    }
}
