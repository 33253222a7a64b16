/*
 * Adds rotate, in degrees, to the Euler angles every physics step, so the spin rate follows the
 * fixed timestep.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour {

	public Vector3 rotate = new Vector3();
	void FixedUpdate () {
		transform.rotation = Quaternion.Euler(rotate + transform.rotation.eulerAngles);
	}
}
