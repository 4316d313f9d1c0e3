/*
 * Every frame, sets the pause menu's Resume and Menu labels to the current language's words from
 * LocalizationManager. The static LanTran refers to the latest instance to wake.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageTransform : MonoBehaviour {

	public static LanguageTransform LanTran;

	//Text pause
	public Text ResumeText;
	public Text MenuText;

	void Awake()
	{
		LanTran = this;
	}

	void Update()
	{
		//Text change dynamicly pause
		ResumeText.text = LocalizationManager.instance.GetWord("Resume");
		MenuText.text = LocalizationManager.instance.GetWord("Menu");




	}
}
