/*
 * Plays the error or blaster clip once through its object's AudioSource; Awake publishes the
 * instance statically.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public static AudioManager instance;
	public AudioClip guiError, blaster;

	void Awake() {
		instance = this;
	}

	public void PlayGUIError() {
		GetComponent<AudioSource>().PlayOneShot(guiError);
	}

	public void PlayBlaster() {
		GetComponent<AudioSource>().PlayOneShot(blaster);
	}
}
