/*
 * While the Croch button is held, the player's CharacterController height drops from 2.6 to 1.8.
 * Releasing the button restores 2.6.
 */
using UnityEngine;

public class BendDownPlayer : MonoBehaviour {

	public GameObject Player;

	void Update()
	{
		if (Input.GetButtonDown("Croch"))
		{
			OnBendButtonDown();
		}
		else if (Input.GetButtonUp("Croch"))
		{
			OnBendButtonUp();
		}
	}


	public void OnBendButtonDown()
	{
		Player.GetComponent<CharacterController>().height = 1.8f;
	}
	public void OnBendButtonUp()
	{
		Player.GetComponent<CharacterController>().height = 2.6f;
	}
}
