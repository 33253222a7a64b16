/*
 * Remembers the local position from Awake and snaps back to it every time the object is enabled
 * again.
 */
using UnityEngine;

public class ScrollViewForcePosition : MonoBehaviour {

	private Vector3 originalPos;
	void Awake () {
		originalPos = transform.localPosition;
	}
	void OnEnable() {
		transform.localPosition = originalPos;
	}
	
}
