/*
 * Sets the local scale in Awake to iPadScale or iPhoneScale by device; both default to one.
 */
using UnityEngine;

public class SliderScalerByDeviceChange : MonoBehaviour {

	public Vector3 iPadScale=Vector3.one;
	public Vector3 iPhoneScale=Vector3.one;
	void Awake () {
		if(DeviceGenerationHandler.IsIPAD()) {
			transform.localScale = iPadScale;
		}
		else {
			transform.localScale = iPhoneScale;
		}
	}
}
