/*
 * Enables the attached UIScrollView on Start, on every device.
 */
using UnityEngine;

public class ScrollViewLockByDevice : MonoBehaviour {
	UIScrollView scrollView;
	void Start () {
		scrollView = GetComponent<UIScrollView>();
		scrollView.enabled = true;
	}
}
