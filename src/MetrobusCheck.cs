/*
 * Moves the object to metrobusPos while its world z, wrapped by the road length, lies strictly
 * inside either of two spans, and back to its starting local position otherwise.
 */
using UnityEngine;

public class MetrobusCheck : MonoBehaviour {

	private Vector3 startingPos;
	public Vector3 metrobusPos;

	private int totalRoadLength = 6720;
	private int[] metrobusStart = new int[]{840, 4080};
	private int[] metrobusEnd = new int[]{1440, 4680};
	void Awake () {
		startingPos = transform.localPosition;
	}

	void Update () {
		int s = (int)transform.position.z;
		// For example z = 7700 wraps to 980, inside the first span; a negative z stays negative
		// after % and so never matches.
		s %= totalRoadLength;

		if((s > metrobusStart[0] && s < metrobusEnd[0]) || (s > metrobusStart[1] && s < metrobusEnd[1])) {
			transform.localPosition = metrobusPos;
		}
		else {
			transform.localPosition = startingPos;
		}
	}
}
