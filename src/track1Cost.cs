/*
 * Shows PlayerManager.GetTrack1Cost() with thousands grouping and at least four digits, so 1500
 * shows "1,500" and 50 shows "0,050".
 */
using UnityEngine;

public class track1Cost : MonoBehaviour {

	public TextMesh tractCostLabel;

	// Use this for initialization
	void Start () {
		tractCostLabel.text = PlayerManager.GetTrack1Cost().ToString("0,000");
	}
	
}
