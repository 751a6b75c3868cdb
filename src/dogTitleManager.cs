/*
 * Keeps the title shown in the translation manager's current language by toggling the enabled flag
 * of each dogFlyingText in five per-language arrays set in the inspector. Under English it enables
 * the English set and disables the other four. Each loop is guarded by the first element's state,
 * so it runs only when that state differs from the wanted one.
 */
using UnityEngine;

public class dogTitleManager : MonoBehaviour {

    dogGameScript _theGame;

    public dogFlyingText[] englishTitle;
    public dogFlyingText[] chineseTitle;
    public dogFlyingText[] japaneseTitle;
    public dogFlyingText[] koreanTitle;
    public dogFlyingText[] spanishTitle;

	// Use this for initialization
	void Start () {
	    _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();


	}
	
	// Update is called once per frame
	void LateUpdate () {

        // The language is read every LateUpdate, so a change made by
        // dogTranslationManager.LanguageButtonPress is picked up on the next frame.
        switch (_theGame.translationManager.language) {
            
            //English
            case dogWhichLanguage.English:

                //Enable English
                if (!englishTitle[0].enabled) {
                    // Every array needs at least one element, since index 0 is read before its
                    // loop; elements after the first are assumed to share its enabled state.
                    for (int d = 0; d < englishTitle.Length; d++) {
                        englishTitle[d].enabled = true;
                    }
                }

                //Disable Chinese
                if (chineseTitle[0].enabled) {
                    for (int d = 0; d < chineseTitle.Length; d++) {
                        chineseTitle[d].enabled = false;
                    }
                }

                //Disable Japanese
                if (japaneseTitle[0].enabled) {
                    for (int d = 0; d < japaneseTitle.Length; d++) {
                        japaneseTitle[d].enabled = false;
                    }
                }

                //Disable Korean
                if (koreanTitle[0].enabled) {
                    for (int d = 0; d < koreanTitle.Length; d++) {
                        koreanTitle[d].enabled = false;
                    }
                }

                //Disable Spanish
                if (spanishTitle[0].enabled) {
                    for (int d = 0; d < spanishTitle.Length; d++) {
                        spanishTitle[d].enabled = false;
                    }
                }
                break;

                //Chinese
                case dogWhichLanguage.Chinese:
                break;

            case dogWhichLanguage.Japanese:
            break;

            case dogWhichLanguage.Korean:
            break;

            case dogWhichLanguage.Spanish:
            break;

        }
	}
}
