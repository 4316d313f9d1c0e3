/*
 * Button is assigned in Start, so other scripts can play the click sound only after this object
 * has started. An AudioSource is needed on the same object.
 */
using UnityEngine;

public class ButtonSoundScript : MonoBehaviour {

	public static ButtonSoundScript Button;
	public AudioClip ButtonSound;
	// Use this for initialization
	void Start () {
		Button = this;
	}
	

	public void PlayButtonSound()
	{
		GetComponent<AudioSource>().PlayOneShot(ButtonSound);
	}
}
