using UnityEngine;

public class ToggleByPlatform : MonoBehaviour {
	public bool ActiveOnAndroid = true;
	public bool ActiveOnIOS = true;

	/// <summary>
	/// Only the Android flag is applied; ActiveOnIOS is not read.
	/// </summary>
	void OnEnable()
	{
		gameObject.SetActive(ActiveOnAndroid);
	}
}
