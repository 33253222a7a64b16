/*
 * On Awake, applies newScale as the local scale and newPosition as the world position, but only
 * when isAndroidBuild is set.
 */
using UnityEngine;



public class TargetDeviceScaleChanger : MonoBehaviour {
	public Vector3 newScale;
	public Vector3 newPosition;
	public iPhoneGeneration[] targetDevice;
	public bool isAndroidBuild;
	void Awake () {

		if(isAndroidBuild)
		{
			transform.localScale = newScale;
			transform.position = newPosition;
		}

	}
}
