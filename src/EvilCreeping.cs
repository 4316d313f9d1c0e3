/*
 * Keeps EvilBody hidden until the player enters this trigger. The body then appears and moves
 * toward Target at 3 units per second. The trigger object, holding this script, is destroyed four
 * seconds later.
 */
using UnityEngine;

public class EvilCreeping : MonoBehaviour {

	public GameObject EvilBody;
	public Transform Target;

	private bool move;
	void Start () {
		EvilBody.SetActive(false);
	}
	
	void Update () {
		if (move == true)
		{
			EvilBody.transform.position = Vector3.MoveTowards(EvilBody.transform.position, Target.position, 3f * Time.deltaTime);
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			EvilBody.SetActive(true);
			move = true;
			Destroy(gameObject, 4);
		}
	}
}
