using UnityEngine;

public class ToggleByPlatform : MonoBehaviour {
	public bool ActiveOnAndroid = true;
	public bool ActiveOnIOS = true;

	/// <summary>
	/// Applies the flag of the platform the game runs on.
	/// </summary>
	void OnEnable()
	{
		gameObject.SetActive(Application.platform == RuntimePlatform.IPhonePlayer ? ActiveOnIOS : ActiveOnAndroid);
	}
}
