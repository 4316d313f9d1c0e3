/*
 * One-shot jump scare. Awake hides both scare images. When the player enters the trigger, a sound
 * plays and the image matching JumpVR appears. Two seconds later both images are hidden and the
 * trigger object is destroyed, so it cannot fire again.
 */
using UnityEngine;
using System.Collections;

public class JumpScareTrigger : MonoBehaviour {

	public static JumpScareTrigger JumpTrig;

	public GameObject JumpScareUI;
	public GameObject VRjumpScareUI;

	public AudioClip JumpScare;

	public bool JumpVR;


	void Awake()
	{
		JumpTrig = this;

		JumpScareUI.SetActive(false);
		VRjumpScareUI.SetActive(false);
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			GetComponent<AudioSource>().PlayOneShot(JumpScare);

			if(!JumpVR)
			JumpScareUI.SetActive(true);
			else if(JumpVR)
			VRjumpScareUI.SetActive(true);
			StartCoroutine(HideUI());
		}
	}



	IEnumerator HideUI()
	{
		yield return new WaitForSeconds(2);
		JumpScareUI.SetActive(false);
		VRjumpScareUI.SetActive(false);
		Destroy(gameObject);
	}

}
