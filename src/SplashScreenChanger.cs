/*
 * On Awake, sets the GUITexture to the assigned iPhone screen texture.
 */
using UnityEngine;

public class SplashScreenChanger : MonoBehaviour {
	
	public GUITexture sRenderer;
	public Texture iPhoneScreen;

	private iPhoneGeneration generation;
	private bool isIPAD;

	void Awake () {
	
		sRenderer.texture = iPhoneScreen;
	}
}
