/*
 * Keeps a figure turned toward the player and attacks when the player enters its trigger.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]

public class Evil_Humanoid : MonoBehaviour {

	Animator Anim;

	GameObject Player;

	public Rigidbody evil;

	public AudioClip Shout;

	void Start () {
		Player = GameObject.FindWithTag("Player");
		Anim = GetComponent<Animator>();
	
	}
	

	void Update () {
		Vector3 targetPosition = Player.transform.position;
		// Uses its own height for the target so the figure turns only around the vertical axis and
		// never tilts.
		targetPosition.y = transform.position.y;
		transform.LookAt(targetPosition);
	}

	void OnTriggerEnter (Collider other)
	{
		// The attack plays the Attack animation, pushes the evil Rigidbody forward with a force of
		// 210 and plays the shout. After two seconds it ends the game through PauseScript.PS.Die.
		if (other.gameObject.tag == "Player")
		{
			Anim.SetBool("Attack", true);
			evil.GetComponent<Rigidbody>().AddForce(transform.forward * 210);
			GetComponent<AudioSource>().PlayOneShot(Shout);
			StartCoroutine(KillTime());
		}
	}


	IEnumerator KillTime()
	{
		yield return new WaitForSeconds(2);
		PauseScript.PS.Die();
	}

}
