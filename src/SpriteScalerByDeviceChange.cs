/*
 * On Awake, applies the iPad or iPhone local scale and position from the Inspector, chosen by
 * DeviceGenerationHandler.IsIPAD. Every non-iPad device gets the iPhone values.
 */
using UnityEngine;

public class SpriteScalerByDeviceChange : MonoBehaviour {

	public Vector3 iPadScale = Vector3.one;
	public Vector3 iPadPos; 

	public Vector3 iPhoneScale = Vector3.one; 
	public Vector3 iPhonePos;

	void Awake () {

		if(DeviceGenerationHandler.IsIPAD())
		{
			transform.localScale = iPadScale;
			transform.localPosition = iPadPos; 
		}
		else
		{
			transform.localScale = iPhoneScale;
			transform.localPosition = iPhonePos; 
		}
	}
}
