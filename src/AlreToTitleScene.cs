/*
 * Waits half a second after the scene starts, then loads Scene0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class AlreToTitleScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(ChangeLevel());
	}

	IEnumerator ChangeLevel()
	{
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("Scene0");
	}
}
