/*
 * Holds a field-of-view value and a list of iPhone generations; Awake is empty.
 */
using UnityEngine;

public class TargetDeviceFoVChanger : MonoBehaviour {
	public float newFieldOfView;
	public iPhoneGeneration[] targetDevice;
	void Awake () {

	}
}
