/*
 * When enabled, destroys target after activationTime seconds, if a target is set.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{

    public GameObject target;
    public float activationTime;
    void OnEnable()
    {
        if (target)
        {
            Destroy(target, activationTime);
        }
    }
}
