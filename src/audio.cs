using UnityEngine;

public class audio : MonoBehaviour {

	private int sound;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Re-read every frame; a missing key reads 0, so sound plays.
		sound = PlayerPrefs.GetInt ("sound");

		if (sound == 0) {
			AudioListener.pause = false;
		} else {
			AudioListener.pause = true;
		}
	}
}
