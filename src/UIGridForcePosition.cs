/*
 * Pins the object to the world origin on Awake and again on every frame.
 */
using UnityEngine;

public class UIGridForcePosition : MonoBehaviour {

	void Awake()
	{
		transform.position = Vector3.zero;	
	}

	void Update () {
	
		transform.position = Vector3.zero;
	}
}
