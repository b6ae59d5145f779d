/*
 * Drives a sound toggle button for all audio, music or effects, chosen by sound_type. The on or
 * off state is stored in PlayerPrefs and applied through AudioListener.pause or the static
 * music_allowed and fx_allowed flags. Awake restores the saved state on the button image, and each
 * click flips the saved value and then reapplies it.
 */
using UnityEngine;

using UnityEngine.UI;
public class SoundManager : MonoBehaviour {
	public static bool music_allowed=true;
	public static bool fx_allowed=true;
	public Sprite off;
	Sprite on;
	Image image;
	public enum SoundType{all,music,fx};
	public SoundType sound_type;
	void Awake()
	{

		GetComponent<Button> ().onClick.AddListener (() => { 
			SwitchSound();

		});



		// The sprite assigned in the editor is kept as the on image, so it has to be read before
		// any Off call swaps in the off sprite.
		image=GetComponent<Image> ();
		on=image.sprite;

		// Only a saved off state needs work here, because the button already shows the on sprite.
		switch (sound_type) {
		case SoundType.all:
			if (AllSound () == false) {
				SetAll ();
				AllOff ();
			}
			break;
		case SoundType.music:
			if (MusicSound () == false) {
				SetMusic ();
				MusicOff ();
			}
			break;
		case SoundType.fx:
			if (FxSound () == false) {
				
				SetFx();
				FxOff ();
			}
			break;
		}

	}
	public void SwitchSound()
	{

		AudioManager.Tap ();
		// The saved value is flipped first and the Set call reads it back, so the applied state
		// matches the new setting.
		switch (sound_type) {
		case SoundType.all:
			if (AllSound () == true) {
				AllOff ();
			} else {
				AllOn ();
			}
			SetAll ();
			break;
		case SoundType.music:
			if (MusicSound () == true) {
				MusicOff ();
			} else {
				MusicOn ();
			}
			SetMusic ();
			break;
		case SoundType.fx:
			if (FxSound () == true) {
				FxOff ();
			} else {
				FxOn ();
			}
			SetFx ();
			break;
		}

	
	}
	public static void SetAll()
	{
		if (AllSound () == false) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause=false;	
		}
	}
	public  void AllOn()
	{
		// For the Sound, Music and Fx keys, 0 means on and 1 means off, and an unset key reads as
		// 0, so sound starts on.
		PlayerPrefs.SetInt ("Sound", 0);
		image.sprite = on;
	}
	public  void AllOff()
	{
		PlayerPrefs.SetInt ("Sound", 1);
		image.sprite = off;
	}

	public static bool AllSound()
	{
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			return true;
		} else {
			return false;
		}
	}
	public static void SetMusic()
	{
		if (MusicSound () == false) {
			music_allowed = false;
		} else {
			music_allowed=true;
		}
	}
	public void MusicOn()
	{
		PlayerPrefs.SetInt ("Music", 0);
		image.sprite = on;
		// The BackgroundMusic object is switched too when the scene has one; without it only the
		// saved value and sprite change.
		BackgroundMusic background=FindObjectOfType<BackgroundMusic> ();
		if (background != null) {
			background.Enable ();
		}

	}
	public void MusicOff()
	{
		PlayerPrefs.SetInt ("Music", 1);
		image.sprite = off;
		BackgroundMusic background=FindObjectOfType<BackgroundMusic> ();
		if (background != null) {
			background.Desable ();
		}
	}
	public static bool MusicSound()
	{
		if (PlayerPrefs.GetInt ("Music") == 0) {
			return true;
		} else {
			return false;
		}
	}
	public static void SetFx()
	{
		if (FxSound () == false) {
			fx_allowed = false;
		} else {
			fx_allowed=true;
		}
	}
	public  void FxOn()
	{
		PlayerPrefs.SetInt ("Fx", 0);
		image.sprite = on;
	}
	public  void FxOff()
	{
		PlayerPrefs.SetInt ("Fx", 1);
		image.sprite = off;
	}
	public static bool FxSound()
	{
		if (PlayerPrefs.GetInt ("Fx", 0) == 0) {
			
			return true;
		} else {
			return false;
		}
	}


}
