/*
 * Each time it is enabled, labels and tints the Facebook login button according to network
 * reachability.
 */
using UnityEngine;

public class FBTournamentLoginButtonControl : MonoBehaviour {
	SpriteRenderer sRenderer;
	public UILabel label;
	void Awake () {
		sRenderer = GetComponent<SpriteRenderer>();
	}
	
	void OnEnable(){
		Control();
	}
	
	void Control()
	{
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			if(GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
			{
				label.text = "internet baglantisi gerekli";
			}
			else
			{
				label.text = "internet connection required";
			}
			// While offline, Control reschedules itself every 0.5 seconds and keeps the button
			// grey and semi-transparent. Once a connection appears, it sets the localized login
			// text and full white.
			Invoke("Control",0.5f);
			sRenderer.color = new Color(0.392f,0.392f,0.392f,0.4f);
		}
		else
		{
			if(GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
			{
				label.text = "FACEBOOK İLE GİRİŞ";
			}
			else
			{
				label.text= "Login with facebook";
			}
			sRenderer.color = new Color(1,1,1,1);
		}
	}
}
