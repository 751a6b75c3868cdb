/*
 * Holds the current language and pushes it to the UI. A language button number is mapped through
 * languageArray to a dogWhichLanguage and saved to PlayerPrefs. TranslateAllText then has every
 * registered dogUIText, the level bundler and the colour manager relabel themselves.
 * ReturnTranslatedText is the string lookup: it turns the language into a row index and the
 * dogText key into one field of that row, read from the dogTranslations component on the same
 * GameObject. dogLanguage is the serializable row whose field names that lookup reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class dogTranslationManager : MonoBehaviour {

    dogGameScript _theGame;
    /// <summary>
    /// Row source for ReturnTranslatedText, fetched from this GameObject in Awake.
    /// </summary>
    dogTranslations _translations;

    public List<dogUIText> translatableTextObjects; //Any text object that is supposed to be able to change the language
    /// <summary>
    /// Current language; LanguageButtonPress sets it from languageArray and dogTitleManager reads
    /// it every frame. Start translates with whatever value it holds at that point.
    /// </summary>
    public dogWhichLanguage language;

    [Header("Latin Fonts")]
    public Font latinFontTitle;
    public Font latinFontBody;
    
    [Header("Asian Fonts")]
    public Font asianFontTitle;
    public Font asianFontBody;

    [Header("Russian Fonts")]
    public Font russianFontTitle;
    public Font russianFontBody;


    /// <summary>
    /// The index is the button number passed to LanguageButtonPress. As initialised here, buttons 0
    /// and 1 both pick English, and a number outside the array's range throws before anything is
    /// saved.
    /// </summary>
    public dogWhichLanguage[] languageArray = new dogWhichLanguage[] {
        dogWhichLanguage.English,
        dogWhichLanguage.English,
        dogWhichLanguage.Chinese,
        dogWhichLanguage.French,
        dogWhichLanguage.Spanish,
        dogWhichLanguage.Japanese,
        dogWhichLanguage.Italian,
        dogWhichLanguage.German,
        dogWhichLanguage.Korean,
        dogWhichLanguage.Russian
    }; //Maps button's square position to language

    /// <summary>
    /// Caches the game and dogTranslations references in Awake, so both exist by the time any Start
    /// runs, including this class's Start, which calls TranslateAllText.
    /// </summary>
    void Awake() {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _translations = GetComponent<dogTranslations>();
    }

	// Use this for initialization
	void Start () {
        // Applies the starting language to all registered text once every component has woken.
        TranslateAllText();
	}
	

    /// <summary>
    /// Handles a press on a language button: it sets the language, saves the choice, retranslates
    /// all text and then moves the UI to another page.
    /// </summary>
    public void LanguageButtonPress(int whichButton) {
        //Set language
        language = languageArray[whichButton];
        // Stores the button number, not the enum value, under "Language Selected", so reading it
        // back needs the same languageArray to map it to a language.
        PlayerPrefs.SetInt("Language Selected", whichButton);

        //Translate all text objects to that language
        TranslateAllText();

        //Change page
        if (PlayerPrefs.GetInt(_theGame.uiManager.playerIsOnLevelPrefsString) == 0) {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no stored value
            // under playerIsOnLevelPrefsString is treated like one whose value is 0. On iOS that
            // player goes to "GC Page" and on other platforms to "Start Controls Page"; any other
            // value calls AndroidBackButton instead.
            if (_theGame.iOS) {
                _theGame.uiManager.currentPage = "GC Page";
            }
            else {
                _theGame.uiManager.currentPage = "Start Controls Page";
            }
        }
        else {
            _theGame.uiManager.AndroidBackButton();
        }
    }


    /// <summary>
    /// Relabels everything for the current language field: each entry of translatableTextObjects in
    /// list order, then level bundle names, then colour palette names. It takes no argument, so
    /// language must be set first, as LanguageButtonPress does.
    /// </summary>
    public void TranslateAllText() {
        foreach (dogUIText uiText in translatableTextObjects) { //For each translatable ui text object
            uiText.TranslateLanguage(language);
        }
        _theGame.uiManager.levelBundler.TranslateBundleNames(language); //Translate all level bundle names
        _theGame.colorManager.TranslatePaletteNames(language); //Translate all color palette names
    }

    /// <summary>
    /// Looks up one UI string: translateTo picks a row index into _translations.translationList and
    /// textToTranslate picks a field of that row. Example: (dogText.Yes, Korean) gives toNum 2 and
    /// returns translationList[2].textYes.
    /// </summary>
    public string ReturnTranslatedText(dogText textToTranslate, dogWhichLanguage translateTo) {
        string translatedText = string.Empty;
        // 99 remains for English and for any language without a case below, so translationList
        // must have an entry at 99 for those lookups to succeed.
        int toNum = 99;

        // Row order is Chinese 0, Japanese 1, Korean 2, Spanish 3, French 4, Italian 5, German 6,
        // Russian 7; the rows in translationList must follow the same order.
        switch (translateTo) {
            case dogWhichLanguage.Chinese:
                toNum = 0;
                break;

            case dogWhichLanguage.Japanese:
                toNum = 1;
                break;

            case dogWhichLanguage.Korean:
                toNum = 2;
                break;

            case dogWhichLanguage.Spanish:
                toNum = 3;
                break;

            case dogWhichLanguage.French:
                toNum = 4;
                break;

            case dogWhichLanguage.Italian:
                toNum = 5;
                break;

            case dogWhichLanguage.German:
                toNum = 6;
                break;

            case dogWhichLanguage.Russian:
                toNum = 7;
                break;

            default:
                break;
        }

        // Each case copies one field of the chosen row; a null or empty field is returned as it
        // is, with no fallback to another language.
        switch (textToTranslate) {
            //Home Screen
            case dogText.Continue:
                translatedText = _translations.translationList[toNum].textContinue;
                break;
            case dogText.LevelSelect:
                translatedText = _translations.translationList[toNum].textLevelSelect;
                break;
            case dogText.Yes:
                translatedText = _translations.translationList[toNum].textYes;
                break;
            case dogText.No:
                translatedText = _translations.translationList[toNum].textNo;
                break;
            case dogText.RestartLevel:
                translatedText = _translations.translationList[toNum].textRestartLevel;
                break;
            case dogText.MainMenu:
                translatedText = _translations.translationList[toNum].textMainMenu;
                break;
            case dogText.Ready:
                translatedText = _translations.translationList[toNum].textReady;
                break;
            case dogText.NextLevel:
                translatedText = _translations.translationList[toNum].textNextLevel;
                break;
            case dogText.Leaderboard:
                translatedText = _translations.translationList[toNum].textLeaderboard;
                break;
            case dogText.Achievements:
                translatedText = _translations.translationList[toNum].textAchievements;
                break;
            case dogText.Resume:
                translatedText = _translations.translationList[toNum].textResume;
                break;
            case dogText.Login:
                translatedText = _translations.translationList[toNum].textLogin;
                break;
            case dogText.MaybeLater:
                translatedText = _translations.translationList[toNum].textMaybeLater;
                break;
            case dogText.SwitchToNewPalette:
                translatedText = _translations.translationList[toNum].textSwitchToNewPalette;
                break;
            case dogText.DontSwitch:
                translatedText = _translations.translationList[toNum].textDontSwitch;
                break;
            case dogText.Back:
                translatedText = _translations.translationList[toNum].textBack;
                break;
            case dogText.Begin:
                translatedText = _translations.translationList[toNum].textBegin;
                break;

            //Level Specific
            case dogText.Absorb:
                // Level title keys read the field with the same name plus the text prefix.
                translatedText = _translations.translationList[toNum].textAbsorb;
                break;
            case dogText.Tutorial:
                translatedText = _translations.translationList[toNum].textTutorial;
                break;
            case dogText.Alpha:
                translatedText = _translations.translationList[toNum].textAlpha;
                break;
            case dogText.Beta:
                translatedText = _translations.translationList[toNum].textBeta;
                break;
            case dogText.Gamma:
                translatedText = _translations.translationList[toNum].textGamma;
                break;
            case dogText.Delta:
                translatedText = _translations.translationList[toNum].textDelta;
                break;
            case dogText.Epsilon:
                translatedText = _translations.translationList[toNum].textEpsilon;
                break;
            case dogText.Zeta:
                translatedText = _translations.translationList[toNum].textZeta;
                break;
            case dogText.Eta:
                translatedText = _translations.translationList[toNum].textEta;
                break;
            case dogText.Extra:
                translatedText = _translations.translationList[toNum].textExtra;
                break;

            //Level Stats Screen
            case dogText.Score:
                translatedText = _translations.translationList[toNum].textScore;
                break;
            case dogText.Level:
                translatedText = _translations.translationList[toNum].textLevel;
                break;
            case dogText.Stars:
                translatedText = _translations.translationList[toNum].textStars;
                break;

            //Daily Challenge
            case dogText.DailyChallenge:
                // Here enum and field names differ: DailyChallenge reads textTheDailyChallenge and
                // EachDayYouAreGiven reads textEachDay. The pairing is defined only by this
                // switch, so renaming a field means editing its case.
                translatedText = _translations.translationList[toNum].textTheDailyChallenge;
                break;
            case dogText.EachDayYouAreGiven:
                translatedText = _translations.translationList[toNum].textEachDay;
                break;
            case dogText.NotRecommendedFor:
                translatedText = _translations.translationList[toNum].textNotRecommendedForBeginners;
                break;
            case dogText.TheDaily:
                translatedText = _translations.translationList[toNum].textTheDaily;
                break;

            //Color palettes
            case dogText.OldFaithful:
                translatedText = _translations.translationList[toNum].textOldFaithful;
                break;
            case dogText.FireAndIce:
                translatedText = _translations.translationList[toNum].textFireAndIce;
                break;
            case dogText.NeonLights:
                translatedText = _translations.translationList[toNum].textNeonLights;
                break;
            case dogText.Forest:
                translatedText = _translations.translationList[toNum].textForest;
                break;
            case dogText.WindChill:
                translatedText = _translations.translationList[toNum].textWindChill;
                break;
            case dogText.Radiant:
                translatedText = _translations.translationList[toNum].textRadiant;
                break;
            case dogText.Hank:
                translatedText = _translations.translationList[toNum].textHank;
                break;
            case dogText.FeverDream:
                translatedText = _translations.translationList[toNum].textFeverDream;
                break;
            case dogText.NightTime:
                translatedText = _translations.translationList[toNum].textNightTime;
                break;
                
            //Credits
            case dogText.CreatedBy:
                translatedText = _translations.translationList[toNum].textCreatedBy;
                break;
            case dogText.AudioBy:
                translatedText = _translations.translationList[toNum].textAudioBy;
                break;
            case dogText.SpecialThanks:
                translatedText = _translations.translationList[toNum].textSpecialThanks;
                break;
            case dogText.BetaTesters:
                translatedText = _translations.translationList[toNum].textBetaTesters;
                break;
            case dogText.AdditionalThanks:
                translatedText = _translations.translationList[toNum].textAdditionalThanks;
                break;

            //Tutorial
            case dogText.Replay:
                translatedText = _translations.translationList[toNum].textReplay;
                break;
            case dogText.TiltTheDevice:
                translatedText = _translations.translationList[toNum].textTiltTheDevice;
                break;
            case dogText.FillYourCircle:
                translatedText = _translations.translationList[toNum].textFillYourCircle;
                break;
            case dogText.ButDontTouch:
                translatedText = _translations.translationList[toNum].textButDontTouch;
                break;
            case dogText.RedStealsTime:
                // RedStealsTime reads textRedSteals, not a field named after the key.
                translatedText = _translations.translationList[toNum].textRedSteals;
                break;
            case dogText.TryAgain:
                translatedText = _translations.translationList[toNum].textTryAgain;
                break;
            case dogText.TheLeftoverTime:
                translatedText = _translations.translationList[toNum].textTheLeftoverTime;
                break;
            case dogText.TapToContinue:
                translatedText = _translations.translationList[toNum].textTapToContinue;
                break;
            case dogText.MoveCloserToAbsorb:
                translatedText = _translations.translationList[toNum].textMoveCloser;
                break;
            case dogText.OrbsWillHaveVariety:
                translatedText = _translations.translationList[toNum].textOrbsWillHave;
                break;

            //game options
            case dogText.GameOptions:
                translatedText = _translations.translationList[toNum].textGameOptions;
                break;
            case dogText.Music:
                translatedText = _translations.translationList[toNum].textMusic;
                break;
            case dogText.SoundEffects:
                translatedText = _translations.translationList[toNum].textSoundEffects;
                break;
            case dogText.ResetControls:
                translatedText = _translations.translationList[toNum].textResetControls;
                break;
            case dogText.ColorPalette:
                translatedText = _translations.translationList[toNum].textColorPalette;
                break;

            //control settings
            case dogText.ControlSettings:
                translatedText = _translations.translationList[toNum].textControlSettings;
                break;
            case dogText.ChooseTiltControls:
                // ChooseTiltControls reads textChooseTiltForIdeal.
                translatedText = _translations.translationList[toNum].textChooseTiltForIdeal;
                break;
            case dogText.ForThoseThatDistrust:
                translatedText = _translations.translationList[toNum].textForThoseThatDistrust;
                break;
            case dogText.TiltFlat:
                translatedText = _translations.translationList[toNum].textTiltFlatAngle;
                break;
            case dogText.TiltCustom:
                translatedText = _translations.translationList[toNum].textTiltCustomAngle;
                break;
            case dogText.Touch:
                translatedText = _translations.translationList[toNum].textTouch;
                break;
            case dogText.Sensitivity:
                translatedText = _translations.translationList[toNum].textSensitivity;
                break;

            //score screen
            case dogText.NewBestTime:
                // The score-screen key MoreStarsAreNeeded reads textMoreStarsNeeded.
                translatedText = _translations.translationList[toNum].textNewBestTime;
                break;
            case dogText.Seconds:
                translatedText = _translations.translationList[toNum].textSeconds;
                break;
            case dogText.MoreStarsAreNeeded:
                translatedText = _translations.translationList[toNum].textMoreStarsNeeded;
                break;

            //fail screen
            case dogText.Failure:
                translatedText = _translations.translationList[toNum].textFailure;
                break;
            case dogText.YouAreOutOfTime:
                // YouAreOutOfTime maps to the textYourAreOutOfTime field.
                translatedText = _translations.translationList[toNum].textYourAreOutOfTime;
                break;
            case dogText.NotEnoughBlue:
                translatedText = _translations.translationList[toNum].textNotEnoughBlue;
                break;

            //pop ups
            case dogText.WouldYouLikeToReset:
                // These two prompts read textWouldResetControls and textWouldLoginGC.
                translatedText = _translations.translationList[toNum].textWouldResetControls;
                break;
            case dogText.WouldYouLikeToLogin:
                translatedText = _translations.translationList[toNum].textWouldLoginGC;
                break;
            case dogText.GamePaused:
                translatedText = _translations.translationList[toNum].textGamePaused;
                break;
            case dogText.NowEntering:
                translatedText = _translations.translationList[toNum].textNowEntering;
                break;
            case dogText.GiveItAShake:
                translatedText = _translations.translationList[toNum].textGiveItAShake;
                break;
            case dogText.GiveItAShake2:
                translatedText = _translations.translationList[toNum].textGiveItAShake2;
                break;
            case dogText.ColorPaletteUnlocked:
                translatedText = _translations.translationList[toNum].textColorPaletteUnlocked;
                break;

            //Leftovers
            case dogText.ExitTutorial:
                translatedText = _translations.translationList[toNum].textExitTutorial;
                break;
            case dogText.Requires:
                translatedText = _translations.translationList[toNum].textRequires;
                break;
            case dogText.DragYourFinger:
                translatedText = _translations.translationList[toNum].textDragYourFinger;
                break;
            case dogText.Success:
                translatedText = _translations.translationList[toNum].textSuccess;
                break;
            case dogText.SkipLevel:
                translatedText = _translations.translationList[toNum].textSkipLevel;
                break;
            case dogText.AllBlueLocked:
                translatedText = _translations.translationList[toNum].textAllBlueLocked;
                break;
            case dogText.LanguageSelection:
                translatedText = _translations.translationList[toNum].textLanguageSelection;
                break;

            //Default
            default:
                // Reached by any dogText value without a case above, which returns this fixed
                // message instead of throwing. The row index is not used on this path, so even an
                // out-of-range toNum cannot throw here.
                translatedText = "Something went wrong!!!";
                break;
        }
        return translatedText;
    }
}


/// <summary>
/// One language's string table. Serializable lets Unity show and store it in the inspector, and
/// ReturnTranslatedText reads these same field names from each entry of translationList, one field
/// per dogText key.
/// </summary>
[System.Serializable]
public class dogLanguage {
    /// <summary>
    /// Header only groups fields in the inspector; the numbers in the headers and in the trailing
    /// comments play no part in lookup, which goes by field name through ReturnTranslatedText.
    /// </summary>
    [Header("UI Buttons 0")]
    public string textContinue; //0
    public string textLevelSelect; //1
    public string textYes; //2
    public string textNo; //3
    public string textRestartLevel; //4
    public string textMainMenu; //5
    public string textReady; //6
    public string textNextLevel; //7
    public string textLeaderboard; //8
    public string textAchievements; //9
    public string textResume; //10
    public string textLogin; //11
    public string textMaybeLater; //12
    public string textSwitchToNewPalette; //13
    public string textDontSwitch; //14
    public string textBack; //15
    public string textBegin; //16

    /// <summary>
    /// Read for the Absorb, Tutorial, Greek-letter and Extra keys.
    /// </summary>
    [Header("Titles 17")]
    public string textAbsorb; //17
    public string textTutorial; //18
    public string textAlpha; //19
    public string textBeta; //20
    public string textGamma; //21
    public string textDelta; //22
    public string textEpsilon; //23
    public string textZeta; //24
    public string textEta; //25
    public string textExtra; //26

    /// <summary>
    /// Read for the Score, Level and Stars keys.
    /// </summary>
    [Header("Stats Screen 27")]
    public string textScore;
    public string textLevel;
    public string textStars;

    [Header("Daily Challenge 30")]
    public string textTheDailyChallenge;
    public string textEachDay;
    public string textNotRecommendedForBeginners;
    public string textTheDaily;

    [Header("Color Palette Names 34")]
    public string textOldFaithful;
    public string textFireAndIce;
    public string textNeonLights;
    public string textForest;
    public string textWindChill;
    public string textRadiant;
    public string textHank;
    public string textFeverDream;
    public string textNightTime;

    [Header("Credits 43")]
    public string textCreatedBy;
    public string textAudioBy;
    public string textSpecialThanks;
    public string textBetaTesters;
    public string textAdditionalThanks;

    [Header("Tutorial 48")]
    public string textReplay;
    public string textTiltTheDevice;
    public string textFillYourCircle;
    public string textButDontTouch;
    public string textRedSteals;
    public string textTryAgain;
    public string textTheLeftoverTime;
    public string textTapToContinue;
    public string textMoveCloser;
    public string textOrbsWillHave;

    /// <summary>
    /// Options-screen labels: the ResetControls key reads textResetControls here, while
    /// WouldYouLikeToReset reads textWouldResetControls in the later group.
    /// </summary>
    [Header("Game Options 58")]
    public string textGameOptions;
    public string textMusic;
    public string textSoundEffects;
    public string textResetControls;
    public string textColorPalette;

    /// <summary>
    /// The TiltFlat and TiltCustom keys read textTiltFlatAngle and textTiltCustomAngle.
    /// </summary>
    [Header("Control Settings 63")]
    public string textControlSettings;
    public string textChooseTiltForIdeal;
    public string textForThoseThatDistrust;
    public string textTiltFlatAngle;
    public string textTiltCustomAngle;
    public string textTouch;
    public string textSensitivity;

    [Header("Score Screen 70")]
    public string textNewBestTime;
    public string textSeconds;
    public string textMoreStarsNeeded;

    [Header("Fail Screen 73")]
    public string textFailure;
    public string textYourAreOutOfTime;
    public string textNotEnoughBlue;

    [Header("Other messages 76")]
    public string textWouldResetControls;
    public string textWouldLoginGC;
    public string textGamePaused;
    public string textNowEntering;
    public string textGiveItAShake;
    public string textGiveItAShake2;
    public string textColorPaletteUnlocked;

    /// <summary>
    /// Ungrouped keys. Like every field here, each needs a matching case in ReturnTranslatedText,
    /// or that method returns its default message.
    /// </summary>
    [Header("Leftovers 82")]
    public string textExitTutorial;
    public string textRequires;
    public string textDragYourFinger;
    public string textSuccess;
    public string textSkipLevel;
    public string textAllBlueLocked;
    public string textLanguageSelection;

}
