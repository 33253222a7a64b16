/*
 * On click, deactivates every object in deactivate and then activates every object in activate.
 * Because of this order, an object listed in both arrays ends up active.
 */
using UnityEngine;


public class BackButton : MonoBehaviour {

    public GameObject[] activate;
    public GameObject[] deactivate;


    void  OnClick()
    {
        foreach(GameObject g in deactivate)
        {
            g.SetActive(false);
        }

        foreach (GameObject g in activate)
        {
            g.SetActive(true);
        }
    }
}
