using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the menu and pause labels in the chosen language, read from Resources/Localization.txt: a header of
/// key and language codes, then a key and its words on each line, separated by tabs.
/// </summary>
public class LocalizationManager : MonoBehaviour {

	public static LocalizationManager instance;

	private string[] Codes;
	private Dictionary<string, string[]> Words = new Dictionary<string, string[]>();
	private int Lang;

	void Awake()
	{
		instance = this;
		string[] lines = Resources.Load<TextAsset>("Localization").text.Split('\n');
		foreach (string line in lines)
		{
			string[] words = line.TrimEnd('\r').Split('\t');
			Words[words[0]] = words;
		}
		// The header line's cells are the language codes, in the same columns as the words.
		Codes = Words["key"];

		// The stored code is the last one chosen; a first launch is English, the flag LanguageSelection shows
		// for a missing FlagCount.
		Lang = System.Array.IndexOf(Codes, PlayerPrefs.GetString("Language", "EN"));
	}

	public string GetWord(string key)
	{
		return Words[key][Lang];
	}

	public void SetLang(string code)
	{
		Lang = System.Array.IndexOf(Codes, code);
		PlayerPrefs.SetString("Language", code);
	}
}
