/*
 * Slides a button into its resting place each time it is enabled. It starts 5 local units toward
 * negative x, and its start is delayed according to its order value.
 */
using UnityEngine;
using System.Collections;

public class Button_Tween : MonoBehaviour
{
    public int order;
    Vector3 pos;

    void Awake()
    {
        // The resting position is taken once in Awake, so every later enable slides back to the
        // same spot.
        pos = transform.localPosition;
    }

    void OnEnable()
    {
        transform.localPosition = pos - new Vector3(5,0,0);
        AnimateButtons();
    }


   void AnimateButtons()
   {
       float delayTime = 0.2f;
       float timeNeeded = 0.5f;

    
       Hashtable parameters = new Hashtable();
       parameters.Add("position", pos);
       parameters.Add("time", timeNeeded);
       // Delay example: order 3 waits 3 × 0.2 = 0.6 s, then moves for 0.5 s.
       parameters.Add("delay", order * delayTime);
       parameters.Add("islocal", true);
      
       
       iTween.MoveTo(gameObject, parameters);

      
   }

}
