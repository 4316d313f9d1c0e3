/*
 * Drives a ghost on a NavMeshAgent that patrols waypoints until the player enters its trigger,
 * then chases and kills the player. PlayOnSight switches between the two branches of Update.
 * OnTriggerEnter sets it; OnTriggerExit clears it and destroys this component, which stops all of
 * this logic for the ghost.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[RequireComponent(typeof(NavMeshAgent))]

public class AIghost : MonoBehaviour {

	private Animator Anim;

	public Transform[] Waypoints;
	public int NextDest;
	public NavMeshAgent agent;

	public bool PlayOnSight;
	public GameObject Player;
	public AudioClip GhostNear;

	void Start()
	{
		Anim = GetComponent<Animator>();
		agent = GetComponent<NavMeshAgent>();
		Anim.SetBool("OnSee", true);
	}


	void Update () {

		if (PlayOnSight == false)
		{

			// Once near the current target, the ghost heads to the next waypoint and the index
			// wraps: with three waypoints NextDest runs 0, 1, 2, 0. At exactly 0.5 neither branch
			// runs.
			if (agent.remainingDistance < 0.5f)
			{
				Anim.SetBool("Run", false);
				Anim.SetBool("OnSee", true);
				agent.SetDestination(Waypoints[NextDest].position);
				NextDest = (NextDest + 1) % Waypoints.Length;
			}
			if (agent.remainingDistance > 0.5f)
			{
				Anim.SetBool("Run", false);
				Anim.SetBool("OnSee", true);
				agent.speed = 1;
			}

		}
		else if (PlayOnSight == true)
		{
			Vector3 Direction = Player.transform.position - this.transform.position;

			// The target is 2.6 units short of the player on the ghost-to-player line, so the
			// ghost stops in front of the player.
			agent.SetDestination(Player.transform.position - Direction.normalized * 2.6f);

			if (agent.remainingDistance < 0.5f)
			{
				// PlayerDie calls PauseScript.PS.Die after two seconds.
				StartCoroutine(PlayerDie());
				agent.speed = 0;
				Anim.SetBool("Kill", true);
			}
			else if (agent.remainingDistance > 0.5f)
			{
				Anim.SetBool("Run", true);
				agent.speed = 4;
			}
			
		}
	}

	IEnumerator PlayerDie()
	{
		yield return new WaitForSeconds(2);
		PauseScript.PS.Die();
	}


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			PlayOnSight = true;
		}

	}
	void OnTriggerExit (Collider other) {


		if (other.gameObject.tag == "Player")
		{
			PlayOnSight = false;
			Destroy(this);
		}

	}
}
