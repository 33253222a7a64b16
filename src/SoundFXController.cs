/*
 * Toggles the sound-effects setting from a menu button and shows it as localized ON/OFF text.
 * trigger flips the GameManager flag, plays the button sound when effects are turned on, and
 * refreshes the label. ButtonProperties sets the button and hover sprites from the flag and
 * re-localizes the text if the language has changed.
 */
using UnityEngine;

public class SoundFXController : ButtonControlGUI {

	public UILabel soundText;
	public SpriteRenderer soundFxControllerButton;
	private SystemLanguage startingLang;

	void OnEnable()
	{
		startingLang = GameManager.GetSelectedSystemLanguage();
		UpdateText();
	}


	public override void ButtonProperties()
	{
		
		base.ButtonProperties();
		if(!GameManager.IsSoundFxActive())
		{
			soundFxControllerButton.sprite = onPressTexture;
			hoverTexture = onPressTexture;
		}
		else
		{
			soundFxControllerButton.sprite = normalTexture;
			hoverTexture = normalTexture;
		}
		if(GameManager.GetSelectedSystemLanguage() != startingLang )
		{
			startingLang = GameManager.GetSelectedSystemLanguage();
			UpdateText();
		}
	}

	private void UpdateText()
	{
		if(GameManager.IsSoundFxActive())
		{
			if(GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
			{
				soundText.text = "AÇIK";
			}
			else
			{
				soundText.text = "ON";
			}
		}
		else
		{
				if(GameManager.GetSelectedSystemLanguage() == SystemLanguage.Turkish)
				{
					soundText.text = "KAPALI";
				}
				else
				{
					soundText.text = "OFF";
				}
		}
	}

	public override void trigger()
	{
		GameManager.SetSoundFxActive(!GameManager.IsSoundFxActive());
		// This is checked after the flip, so the click sound plays only when effects have just
		// been switched on.
		if(GameManager.IsSoundFxActive())
		{
			if(buttonSound)
			{
				buttonSound.Play();
			}
		}
		UpdateText();
	}
	void OnClick() {
		trigger();
	}
}
