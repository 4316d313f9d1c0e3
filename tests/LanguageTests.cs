using UnityEngine;
using Xunit;

public class LanguageTests {

	static LocalizationManager Launch()
	{
		LocalizationManager words = new GameObject("Localization").AddComponent<LocalizationManager>();
		Engine.Frame(0.02f);
		return words;
	}

	[Fact]
	public void ChosenLanguageLastsToTheNextLaunchAndAFirstLaunchIsEnglish()
	{
		PlayerPrefs.DeleteAll();
		Assert.Equal("New game", Launch().GetWord("NewGame"));
		Launch().SetLang("JP");
		Assert.Equal("メニュー", LocalizationManager.instance.GetWord("Menu"));
		Assert.Equal("ニューゲーム", Launch().GetWord("NewGame"));
	}
}
