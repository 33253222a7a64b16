/*
 * Spins the object about its local Y axis at angularVelocity times ten degrees per second,
 * wrapping the angle once it passes 360.
 */
using UnityEngine;

public class SelfRotateWithoutiTween : MonoBehaviour {

	public float angularVelocity;
	float totalAngle;

	// Update is called once per frame
	void Update () {
		gameObject.transform.localRotation = Quaternion.Euler(Vector3.up*totalAngle);
		totalAngle +=  angularVelocity* Time.deltaTime*10;

		if(totalAngle>360) totalAngle -= 360;
	}
}
