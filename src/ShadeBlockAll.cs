/*
 * Disables the listed colliders while this object is enabled and enables them all on disable,
 * whatever their earlier state.
 */
using UnityEngine;

public class ShadeBlockAll : MonoBehaviour {

	public Collider[] collidersToDisable;
	void OnEnable() {
		foreach (Collider c in collidersToDisable) {
			c.enabled = false;
		}
	}
	void OnDisable() {
		foreach (Collider c in collidersToDisable) {
			c.enabled = true;
		}
	}
}
