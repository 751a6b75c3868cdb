using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers with the translation manager and swaps font, wording, size, scale and line spacing
/// when the language changes.
/// </summary>
public class dogUIText : MonoBehaviour {

	dogGameScript _theGame;
	public bool translateText;
	public dogText whichTextToTranslate;
	// for scaling these individually, so they can be corrected, if they're defined as either
	public bool titleText;
	public bool bodyText;
	[Header("Font Size Adjustment")]
	public int defaultFontSize; // ex. if title font is biggger than body, set this in titles
	[Header("Clear Text")]
	public bool clearTextChinese;
	public string englishText; // so can activate from other scripts without expecting translator not to screw up, so that the translate thingy can set back to this
	[Header("Using Substrings")]
	public int[] substringChinese = new int[2]{99,99}; // 0 = start, 1 = length, for doing a substring within the translator, 99 is placeholder in case nothing in text
	public int[] substringJapanese = new int[2]{99,99};
	public int[] substringKorean = new int[2]{99,99};
	public int[] substringSpanish = new int[2]{99,99};
	public int[] substringFrench = new int[2]{99,99};
	public int[] substringRussian = new int[2]{99,99};
	Text _textObj;
	Vector3 _defaultScale;
	[Header("Scaling Text Translations")]
	public float scalerChinese = -1;
	public float scalerKorean = -1;
	public float scalerJapanese = -1;
	public float scalerSpanish = -1;
	public float scalerFrench = -1;
	public float scalerRussian = -1;

	public int koreanFontSize = -1;
	public int spanishFontSize = -1;
	public int japaneseFontSize = -1;
	public int frenchFontSize = -1;
	public int russianFontSize = -1;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_textObj = GetComponent<Text>();
		_theGame.translationManager.translatableTextObjects.Add(this);
		// The text from the scene is kept as the English version, so switching back restores it
		// without a lookup.
		englishText = _textObj.text;
		_textObj.verticalOverflow = VerticalWrapMode.Overflow; // make sure this is how the vertical wrapping works, so can handle multiple lines of text according to how many \n are added
		// will kind of override parent scales, so have to use the proper fonts for titles (Caviar) and body (Arial Rounded)
		if(_textObj.font.name == "VarelaRound-Regular") bodyText = true;

		else if(_textObj.font.name == "CaviarDreams") titleText = true;
		// Read after Start, so every language resets from the scene's font size.
		defaultFontSize = _textObj.fontSize;
		_defaultScale = _textObj.rectTransform.localScale;
	}

	public void TranslateLanguage(dogWhichLanguage language) {
		if(translateText == true) {
			if(_theGame.translationManager.language != dogWhichLanguage.English) {
				// Resetting first keeps sizes from one language from carrying into the next.
				_textObj.fontSize = defaultFontSize; // set to normal, so I can mess it up later!
				_textObj.rectTransform.localScale = _defaultScale;
				switch(language) {
				case dogWhichLanguage.Chinese:
					if(bodyText == true) _textObj.font = _theGame.translationManager.asianFontBody;

					else if(titleText == true) _textObj.font = _theGame.translationManager.asianFontTitle;
					if(substringChinese[0] != 99) { // make sure active, using substring in translator
						Debug.Log(transform.name);
						_textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language).Substring(substringChinese[0],substringChinese[1]);
					}
					else _textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language);
					// Chinese has no font size override.
					if(scalerChinese != -1) _textObj.rectTransform.localScale = Vector3.one*scalerChinese;
					// Runs after the text is set, so the translation is fetched but then blanked
					// for Chinese.
					if(clearTextChinese == true) _textObj.text = string.Empty;
					break;
				case dogWhichLanguage.Japanese:
					if(bodyText == true) _textObj.font = _theGame.translationManager.asianFontBody;

					else if(titleText == true) _textObj.font = _theGame.translationManager.asianFontTitle;
					if(substringJapanese[0] != 99) { // make sure active, using substring in translator
						_textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language).Substring(substringJapanese[0],substringJapanese[1]);
					}
					else _textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language);
					if(scalerJapanese != -1) _textObj.rectTransform.localScale = Vector3.one*scalerJapanese;
					if(japaneseFontSize != -1) _textObj.fontSize = japaneseFontSize;
					else _textObj.fontSize = defaultFontSize;
					break;
				case dogWhichLanguage.Korean:
					if(bodyText == true) _textObj.font = _theGame.translationManager.asianFontBody;

					else if(titleText == true) _textObj.font = _theGame.translationManager.asianFontTitle;
					if(substringKorean[0] != 99) { // make sure active, using substring in translator
						_textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language).Substring(substringKorean[0],substringKorean[1]);
					}
					else _textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language);
					if(scalerKorean != -1) _textObj.rectTransform.localScale = Vector3.one*scalerKorean;
					if(koreanFontSize != -1) _textObj.fontSize = koreanFontSize;
					else _textObj.fontSize = defaultFontSize;
					break;
				case dogWhichLanguage.Spanish:
					if(bodyText == true) _textObj.font = _theGame.translationManager.latinFontBody;

					else if(titleText == true) _textObj.font = _theGame.translationManager.latinFontTitle;
					if(substringSpanish[0] != 99) { // make sure active, using substring in translator
						Debug.Log(_textObj.name);
						_textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language).Substring(substringSpanish[0],substringSpanish[1]);
					}
					else _textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language);
					if(scalerSpanish != -1) _textObj.rectTransform.localScale = Vector3.one*scalerSpanish;
					if(spanishFontSize != -1) _textObj.fontSize = spanishFontSize;
					else _textObj.fontSize = defaultFontSize;
					break;
				case dogWhichLanguage.French:
					if(bodyText == true) _textObj.font = _theGame.translationManager.latinFontBody;

					else if(titleText == true) _textObj.font = _theGame.translationManager.latinFontTitle;
					if(substringFrench[0] != 99) { // make sure active, using substring in translator
						_textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language).Substring(substringFrench[0],substringFrench[1]);
					}
					else _textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language);
					if(scalerFrench != -1) _textObj.rectTransform.localScale = Vector3.one*scalerFrench;
					if(frenchFontSize != -1) _textObj.fontSize = frenchFontSize;
					else _textObj.fontSize = defaultFontSize;
					break;
				case dogWhichLanguage.Russian:
					if(bodyText == true) _textObj.font = _theGame.translationManager.russianFontBody;

					else if(titleText == true) _textObj.font = _theGame.translationManager.russianFontTitle;
					if(substringRussian[0] != 99) { // make sure active, using substring in translator
						_textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language).Substring(substringRussian[0],substringRussian[1]);
					}
					else _textObj.text = _theGame.translationManager.ReturnTranslatedText(whichTextToTranslate,language);
					if(scalerRussian != -1) _textObj.rectTransform.localScale = Vector3.one*scalerRussian;
					if(russianFontSize != -1) _textObj.fontSize = russianFontSize;
					else _textObj.fontSize = defaultFontSize;
					break;
				}

				// These two stats columns must line up with each other, so they share a spacing
				// per language; Russian gets 1.1.
				if(transform.name == "Stats LevelNums Text" || transform.name == "Stats LevelTimes Text") { // different line spacing
					dogWhichLanguage lang = _theGame.translationManager.language;
					if(lang == dogWhichLanguage.Chinese || lang == dogWhichLanguage.Korean || lang == dogWhichLanguage.Japanese) {
                        _textObj.lineSpacing = 0.95f;
                    }
					else if(lang == dogWhichLanguage.Russian) {
						_textObj.lineSpacing = 1.1f;
					}
					else {
						_textObj.lineSpacing = 0.95f;
					}
				}
			}
						
			else {
				// English path: restores the latin fonts, the default size and scale and the saved
				// text.
				if(bodyText == true) _textObj.font = _theGame.translationManager.latinFontBody;

				else if(titleText == true) _textObj.font = _theGame.translationManager.latinFontTitle;
				_textObj.fontSize = defaultFontSize;
				_textObj.rectTransform.localScale = _defaultScale;
				_textObj.text = englishText;
				_textObj.lineSpacing = 0.95f; // default back
			}
		}
	}
}
