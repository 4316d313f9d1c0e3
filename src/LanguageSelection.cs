/*
 * Main-menu language picker. Start hides the panel and restores the flag sprite from the FlagCount
 * index saved in PlayerPrefs; if nothing is saved, GetInt returns 0. Update refreshes every menu
 * label from LocalizationManager each frame, so a language change shows up on the next frame. Each
 * language button closes the panel, shows its flag, saves its index and passes its code to
 * SetLang.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSelection : MonoBehaviour {

	public GameObject LanguagePanel;

	//Text
	public Text HorrorSurvivalText;
	public Text NewGameText;
	public Text ContinueText;
	public Text ExitText;
	public Text RemoveAdsText;

	public Text RestorePurchaseText;

	/// <summary>
	/// The same index picks the sprite in sl and is the value saved, so sl must follow this order:
	/// 0 EN, 1 JP, 2 CN, 3 SP, 4 RU, 5 AR, 6 FR, 7 PO. This needs at least eight sprites.
	/// </summary>
	private int FlagCount;
	public Button bl;
	public Sprite[] sl;
	void Start () {
		LanguagePanel.SetActive(false);

		FlagCount = PlayerPrefs.GetInt("FlagCount");

		// A saved index outside the range of sl throws here.
		bl.image.sprite = sl[FlagCount];
	}
	
	// Update is called once per frame
	void Update () {

		//Text change dynamicly
		HorrorSurvivalText.text = LocalizationManager.instance.GetWord("Horror Survival");
		NewGameText.text = LocalizationManager.instance.GetWord("NewGame");
		ContinueText.text = LocalizationManager.instance.GetWord("Continue");
		ExitText.text = LocalizationManager.instance.GetWord("Exit");
		RemoveAdsText.text = LocalizationManager.instance.GetWord("Remove Ads");
		RestorePurchaseText.text = LocalizationManager.instance.GetWord("Restore purchase");





	}

	public void OnSelect()
	{
		Sound();
		LanguagePanel.SetActive(true);
	}
	public void OnBack()
	{
		Sound();
		LanguagePanel.SetActive(false);
	}

	public void English()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[0];
		FlagCount = 0;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("EN");
	}
	public void Japanese()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[1];
		FlagCount = 1;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("JP");
	}
	public void Chinese()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[2];
		FlagCount = 2;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("CN");
	}
	public void Spanish()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[3];
		FlagCount = 3;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("SP");
	}
	public void Russian()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[4];
		FlagCount = 4;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("RU");
	}
	public void Arabic()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[5];
		FlagCount = 5;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("AR");
	}
	public void French()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[6];
		FlagCount = 6;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("FR");
	}
	public void Portuguese()
	{
		Sound();
		LanguagePanel.SetActive(false);
		bl.image.sprite = sl[7];
		FlagCount = 7;
		PlayerPrefs.SetInt("FlagCount", FlagCount);
		LocalizationManager.instance.SetLang("PO");
	}

	void Sound()
	{
		ButtonSoundScript.Button.PlayButtonSound();
	}
}
