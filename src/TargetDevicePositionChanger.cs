/*
 * On Start, moves the object by positionShift times the amount by which the screen's long-to-short
 * side ratio exceeds baseAspectRatio. A base of 1.5 on a 16:9 screen gives about 0.28 shifts.
 */
using UnityEngine;

public class TargetDevicePositionChanger: MonoBehaviour {

	public Vector3 positionShift;
	public float baseAspectRatio;

	void Start () {
		float aspectRatio;
		if(Screen.width > Screen.height)
		{
			aspectRatio = (float)Screen.width/Screen.height;
		}
		else
		{
			aspectRatio = (float)Screen.height/Screen.width;
		}
		float extraAspectRatio = aspectRatio-baseAspectRatio;
		transform.localPosition = transform.localPosition + positionShift *extraAspectRatio;
	
	}
}
