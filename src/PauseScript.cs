/*
 * Pause, death and run-warning UI for the level. PS points to the latest instance to wake; ghost
 * and enemy scripts call Die through it. EvilTrig and Escape show and hide the run indicators.
 * AdsBuyed, set when the Bought_ key exists, skips every Admob call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseScript : MonoBehaviour {

	public static PauseScript PS;
	public GameObject PausePanel;

	public Image DragCamera;
	public Image RunNormal;
	public Image RunVRleft;
	public Image RunVRright;
	public GameObject DiePanel;

	public GameObject PlayerControls;

	public bool Vr;

	private bool AdsBuyed;
	void Awake ()
	{
		PS = this;

		if(PlayerPrefs.HasKey("Bought_"))
		{
			AdsBuyed = true;
		}
	}


	void Start () {
		PausePanel.SetActive(false);
		PlayerControls.SetActive(true);
		DiePanel.SetActive(false);
		RunNormal.enabled = false;
		RunVRleft.enabled = false;
		RunVRright.enabled = false;

	}

	public void OnPauseButton()
	{
		ButtonSoundScript.Button.PlayButtonSound();
		PausePanel.SetActive(true);
		PlayerControls.SetActive(false);
		// Stops the game. Resume, Home and Restart set the time scale back to 1.
		Time.timeScale = 0;
	}

	public void OnRestartButton()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		Time.timeScale = 1;
	}

	public void OnResumeButton()
	{
		if(!AdsBuyed)
		Admob.admob.ShowInterstitial();
		ButtonSoundScript.Button.PlayButtonSound();
		PausePanel.SetActive(false);
		PlayerControls.SetActive(true);
		// In VR the on-screen controls stay hidden after resuming.
		if (Vr)
		{
			PlayerControls.SetActive(false);
		}
		Time.timeScale = 1;
	}

	public void OnHomeButton()
	{
		if(!AdsBuyed)
			Admob.admob.StopAd();
		Time.timeScale = 1;
		ButtonSoundScript.Button.PlayButtonSound();
		SceneManager.LoadScene("Scene0");
	}

	/// <summary>
	/// Hides the run indicators, freezes time and shows the death panel. In VR the level reloads
	/// after two real seconds; otherwise an interstitial is shown unless ads were bought.
	/// </summary>
	public void Die()
	{
		RunNormal.enabled = false;
		RunVRleft.enabled = false;
		RunVRright.enabled = false;
		Time.timeScale = 0;
		PausePanel.SetActive(false);
		PlayerControls.SetActive(false);
		DiePanel.SetActive(true);
		if(Vr)
		{
			StartCoroutine(restart());
		}
		else if(!Vr)
		{
			if(!AdsBuyed)
				Admob.admob.ShowInterstitial();
		}
	}
	IEnumerator restart()
	{
		// Die has stopped time, so the wait counts real time.
		yield return new WaitForSecondsRealtime(2);
		OnRestartButton();
	}
	/// <summary>
	/// Shows the single run indicator, or the left and right pair in VR.
	/// </summary>
	public void EvilTrig()
	{
		if(!Vr)
		RunNormal.enabled = true;
		else if(Vr)
		{
			RunVRleft.enabled = true;
			RunVRright.enabled = true;
		}
	}

	public void Escape()
	{
		RunNormal.enabled = false;
		RunVRleft.enabled = false;
		RunVRright.enabled = false;
	}
	
}
