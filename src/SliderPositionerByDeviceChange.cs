/*
 * Sets the local position in Awake to iPadPos or iPhonePos according to
 * DeviceGenerationHandler.IsIPAD().
 */
using UnityEngine;

public class SliderPositionerByDeviceChange : MonoBehaviour {

	public Vector3 iPadPos;
	public Vector3 iPhonePos;
	void Awake () {
		if(DeviceGenerationHandler.IsIPAD()) {
			transform.localPosition = iPadPos;
		}
		else {
			transform.localPosition = iPhonePos;
		}
	}
}
