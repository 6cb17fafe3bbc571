/*
 * Toggles a gas mask on each Fire1 release: the breathing audio, the shared GameManager.gasMasked
 * flag, the mask overlay and a flashlight all follow toggle, which then flips.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunGasMask : MonoBehaviour {
	private LevelManager lvlManager;
	
	public Image gasmaksGui;
	private AudioSource audio;
	public AudioClip[] audSteps;
	public GameObject flashLight;
	public Text ammoGui;
	public bool toggle = true;
	
	void OnEnable () {
		if(ammoGui){
			ammoGui.text = "On/Off";
		}
	}
	
	// Use this for initialization
	void Start () {
		lvlManager = FindObjectOfType<LevelManager>();
		
		audio = GetComponent<AudioSource>();
		audio.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(lvlManager.gc.isPaused)
		{
			return;
		}
		if(Input.GetButtonUp("Fire1")){
			audio.enabled = toggle;
			GameManager.gasMasked=toggle;
			gasmaksGui.enabled=toggle;
			flashLight.SetActive(toggle);
			toggle=!toggle;
		}
	}
	/// <summary>
	/// Disabling always takes the mask off and resets toggle so the next press puts it on again.
	/// </summary>
	void OnDisable () {
		audio.enabled = false;
		GameManager.gasMasked=false;
		gasmaksGui.enabled=false;
		flashLight.SetActive(false);
		toggle=true;
	}
	void MaskOnOff()
	{
	}
}
