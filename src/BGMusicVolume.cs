using UnityEngine;
using UnityEngine.UI;


public class BGMusicVolume : MonoBehaviour {
	public GameObject BGMusic;
	float value;
	// Use this for initialization
	void Awake () {
		BGMusic = GameObject.Find ("BackGroundMusic");
		
	}

	// Update is called once per frame
	void Update () {
		 // The slider is reset to the saved level every frame, so drags only stick once
		 // Change_Volume has saved them.
		 this.GetComponent<Slider>().value = PlayerPrefs.GetFloat ("BgSound");
	}

	public void Change_Volume () {
		value = this.GetComponent<Slider>().value;
		BGMusic.GetComponent<AudioSource>().volume = value;
		// Saving keeps Update from snapping the slider back.
		PlayerPrefs.SetFloat ("BgSound", value);
	}
}
