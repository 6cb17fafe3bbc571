/*
 * Loads four saved volume levels into their sliders at start. Through the setters, it applies a
 * level to an exposed mixer parameter and saves it. Music is saved 20 higher than it is applied
 * and is lowered by 20 on load, while the other three levels are saved as given.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class AudioMixerGui : MonoBehaviour
{
		 public AudioMixer masterMixer;
 		public Slider slidMusic;
 		public Slider slidEffects;
 		public Slider slidPlayer;
		public Slider slidMail;

 		public float volMusic;
 		public float volEffects;
 		public float volPlayer;
		public float volMail;

 	void Start()
 	{
		// A missing key reads as 0, so with nothing saved the music slider starts at -20. A saved
		// 10 comes back as -10.
		volMusic = PlayerPrefs.GetFloat("ppMusic")-20;
 		slidMusic.value = volMusic;
 		volEffects = PlayerPrefs.GetFloat("ppEffects");
 		slidEffects.value = volEffects;
    volPlayer = PlayerPrefs.GetFloat("ppPlayer");
    slidPlayer.value = volPlayer ;
		volMail = PlayerPrefs.GetFloat("ppMail");
    slidMail.value = volMail ;
 	}

 	public void SetMusicLvl(float musicLvl)
 	{
 		// SetFloat only changes the mixer if the mixer exposes a parameter with exactly this name.
 		masterMixer.SetFloat("musicvol", musicLvl);
 		PlayerPrefs.SetFloat("ppMusic", musicLvl+20);
 	}

 	public void SetEffectsLvl(float efectsLvl)
 	{
 			masterMixer.SetFloat("effectsvol", efectsLvl);
 			PlayerPrefs.SetFloat("ppEffects", efectsLvl);
 	}

	public void SetPlayerLvl(float playerLvl)
	{
      masterMixer.SetFloat("playervol", playerLvl);
      PlayerPrefs.SetFloat("ppPlayer", playerLvl);
	}

	public void SetMailLvl(float mailLvl)
	{
      masterMixer.SetFloat("mailvol", mailLvl);
      PlayerPrefs.SetFloat("ppMail", mailLvl);
	}
}
