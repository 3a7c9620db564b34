using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One text per language index. Puts textInLanguage[Constants.language] on its object's Text at
/// start and whenever LanguageConvertor raises Constants.convertLanguage.
/// </summary>
public class changeLanguageText : MonoBehaviour
{
	public string[] textInLanguage;

	void Start ()
	{
		ShowText ();
	}

	void Update ()
	{
		if (Constants.convertLanguage)
			ShowText ();
	}

	void ShowText ()
	{
		GetComponent<Text> ().text = textInLanguage [Constants.language];
	}
}
