/*
 * Main menu actions. Each plays the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {

	public GameObject Continue;

	public GameObject VRinfoPanel;

	void Awake()
	{
		VRinfoPanel.SetActive(false);

		// Continue is offered only after a game has been started, since OnNewGame writes the
		// Played key.
		if (PlayerPrefs.HasKey("Played"))
			Continue.SetActive(true);
		else
			Continue.SetActive(false);
	}


	public void OnContinue()
	{
		Sound();
		// Resets the time scale, because pausing or dying leaves it at 0.
		Time.timeScale = 1;
		SceneManager.LoadScene( "Scene1" );
	}

	public void OnNewGame()
	{
		Sound();
		Time.timeScale = 1;
		// Clears saved progress. Removing only x is enough to reset the position, because
		// PlayerPositionSave loads only when x, y and z all exist.
		PlayerPrefs.DeleteKey("Played");
		PlayerPrefs.DeleteKey ("FuelCount");
		PlayerPrefs.DeleteKey ("x");
		PlayerPrefs.DeleteKey ("Fuel1");
		PlayerPrefs.DeleteKey ("Fuel2");
		PlayerPrefs.DeleteKey ("Fuel3");
		PlayerPrefs.DeleteKey ("Fuel4");
		PlayerPrefs.DeleteKey ("Fuel5");
		PlayerPrefs.DeleteKey ("Fuel6");
		PlayerPrefs.DeleteKey ("Fuel7");
		PlayerPrefs.DeleteKey ("Fuel8");

		// Marks that a game exists so Continue shows on the next menu visit.
		PlayerPrefs.SetInt("Played",1);
		SceneManager.LoadScene( "Scene1" );
	}

	public void OnQuit()
	{
		Sound();
		Application.Quit();
	}

	void Sound()
	{
		ButtonSoundScript.Button.PlayButtonSound();
	}

	public void VRinfo()
	{
		Sound();
		VRinfoPanel.SetActive(true);
	}
	public void VRback()
	{
		Sound();
		VRinfoPanel.SetActive(false);
	}

	/// <summary>
	/// Opens the game's store page. MoreGames opens a store search.
	/// </summary>
	public void OnRateUS()
	{
		Sound();
		Application.OpenURL("market://details?id=com.AlreToGames.HorrorSurvival&hl=en");
	}
	public void MoreGames()
	{
		Sound();
		Application.OpenURL("market://play.google.com/store/search?q=alretogames&hl=en");
	}
}
