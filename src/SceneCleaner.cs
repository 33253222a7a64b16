/*
 * Each time it is enabled, unloads unused assets and forces a garbage collection.
 */
using UnityEngine;

public class SceneCleaner : MonoBehaviour {

	void OnEnable () {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
	}
}
