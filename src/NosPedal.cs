/*
 * When GameManager.getSelectedMissile() returns -1, disables this collider and swaps in material
 * m.
 */
using UnityEngine;

public class NosPedal : MonoBehaviour {

	public Material m;
	void Awake () {
		if(GameManager.getSelectedMissile() == -1 ) {
			this.collider.enabled = false;
			this.renderer.material = m;
		}
	}
}
