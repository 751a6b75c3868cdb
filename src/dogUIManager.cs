using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using System.Collections.Generic;

public class dogUIManager : MonoBehaviour {

    #region Help Me
    [Header("Other Objects")]
    private dogGameScript _theGame; // the game!
    public Canvas timerCanvas; // canvas where the timer text is
    private CanvasScaler _timerCanvasScaler;
    public Text timerText; // timer text
    public dogFlyingText winPageBestTimeText; // shows best time of a level on win page
    public dogFlyingText dailyWinPageBestTimeText; // shows best time of a daily level on win page
    /// <summary>
    /// storing a string of the number of the score when the player was playing a level
    /// </summary>
    [HideInInspector]
    public string bestScorePrefsString; // used to make comparing prefs easier
    /// <summary>
    /// storing a string of the number of the star score when the player was playing a level
    /// </summary>
    [HideInInspector]
    public string starScorePrefsString; // used to make comparing prefs easier
    [HideInInspector]
    public string playerID; // Player ID for google play
    [HideInInspector]
    public string playerIsOnLevelPrefsString; // Player is on level
    [HideInInspector]
    public string playerLeftOffAtPrefsString; // Player left off at
    [HideInInspector]
    public string lowestScorePrefsString; // player's lowest score prefs string

    public Transform backButton; // back button object
    public bool disableBackButton = false; // disables the android back button either because android isn't back on that page or there's a weird amount of pages on the back button history
    private Text _backButtonText; // back button text
    public Transform bundleLeftButton, bundleRightButton;
    public Transform levelDotPrefab;
    #endregion
    #region White out, black out

    private Transform _whiteOut; // white out
    private Renderer _whiteOutRend; // renderer of white out
    private Transform _blackOut; // black out object
    private Renderer _blackOutRend; // black out renderer
    
    #endregion

    private dogFingerFollower tapDummy; // finger follower

    [HideInInspector]
    public List<dogLevelDot> levelDots = new List<dogLevelDot>(); // all those dots in the bundle pages!

    #region Score screen
    [Header("Score screen")]
    #region Circles
    [HideInInspector]
    public LineRenderer winScoreCircleRend, winPreviousBestCircleRend; // LineRenderer component of WinScore_CircleContainer
    private Renderer _winScoreCircleOutline; // Renderer component of WinScore_CircleOutline
    #endregion
    private float _whiteOutSpd = 1.5f; // speed of the white out effect
    public float whiteOutAlpha = 1f; // whiteout alpha of the white out part of the rendered material. changes to fit the level screen.
    public Renderer[] scoreStarOutlines = new Renderer[3]; // the star outlines on the score screen
    public dogScoreStar[] scoreStars = new dogScoreStar[3]; // holds all three dogScoreStar scripts on the three stars on the score screen
    public Renderer[] scoreStarMarkers = new Renderer[3]; // the star markers on the score screen
    private Text _winScoreText; // text of score
    private Text _dailyWinScoreText; // text of daily score
    public Text dailyWinLevelTitleText; // for the daily win page
    public Renderer previousBestMarker; // the star marker that indicates your previous best.
    private Renderer[] _markerRends; // array for holding renderers of individual star markers
    private float _winScoreClock = 0f, _winScoreCounter = 0f; // for keeping track of winscore counting
    #endregion

    #region Global UI stuff
    [Header("Global UI stuff")]
    public Font defaultFont;
    #endregion

    #region Current page stuff
    [Header("Current page stuff")]
    public string currentPage; // the current page
    public string currentSettingsPage; // the current settings page
    public string currentUnlockPage; // the current unlock page
    public bool inMain = false; // is the player in main still?
    public int playerIsOnLevel; // the furthest player has gotten on a level. Zero on start of the game
    public Color timerDefaultColor, timerRedColor; // the default color of the timer, and the red color of the timer used when it's warning the player it's running out.
    private string _bundleScorePrefsString; // a string used for the different scores of bundles, adding "Alpha_Total_Score_Beta" and so on
    public RectTransform penaltyTextPrefab; // the prefab for the penalty text when getting hit
    public float penaltyTextSpawnBuffer = 0f; // buffer, to ensure a spawn doesn't occur more than once a frame.
    public Vector2[] blurryNumPositions; // 0 is white out default, 1 is clear. 2 is its Y position of where it starts. 3 is its Y position of where it ends
    public string totalLeaderAndroid, alphaLeaderAndroid, betaLeaderAndroid, gammaLeaderAndroid, deltaLeaderAndroid, epsilonLeaderAndroid, zetaLeaderAndroid, etaLeaderAndroid, lowestLeaderAndroid, dailyLeaderAndroid;
    public string alphaOneCheevoAndroid, betaOneCheevoAndroid, gammaOneCheevoAndroid, deltaOneCheevoAndroid, epsilonOneCheevoAndroid, zetaOneCheevoAndroid, etaOneCheevoAndroid;
    public string seeingStarsCheevoAndroid, lowBallCheevoAndroid, threeStarBundleCheevoAndroid, thirtyDaysCheevoAndroid;
    public bool dailyCompared = false;
    private int _cachedDailies;
    #endregion

    #region Level Bundle Stuff
    [Header("Level Bundle Stuff")]
    public dogLevelBundle levelBundler;
    private int _colorUnlockHappeningAt; // when you're unlocking a color you will assign the palette color struct that just got unlocked here, so when they hit "switch" you can change to that palette num.
    #endregion
    
    #region White out stuff
    [Header("White out stuff")]
    public bool whiteOutOn; // should there be white outs?
    private float _whiteClock; // clock for the whiteout effect
    public Color whiteOutDefault; // default color of the whiteout (black)
    public Color whiteOutClear; // when whiteout is clear, transparent
    #endregion

    #region Black out stuff
    [Header("Black out stuff")]
    private float _blackClock; // clock (counter) for the black out effect
    #endregion

    #region Tutorial Text stuff
    [Header("Tutorial Text stuff")]
    private dogTutorialText[] _tutTexts; // array holding ALL tutorial texts
    public dogTutorialText surroundText1, surroundText2, dontTouchText, tiltMoveText1, tiltMoveText2, absorbText1, absorbText2, keepText1, keepText2, closerText1, closerText2;
    public dogFlyingText tapToContinueText;
    public dogTutorialText varietyText;
    public dogFlyingText titleText1, titleText2, titleText3;
    private Text _pauseBackToMainText;
    private dogFlyingText _stickyTutText1, _stickyTutText2;

    [HideInInspector]
    public dogFlyingButton loseRestartButton, loseMainButton, loseRestartButton2, loseMainButton2, loseSkipButton;
    [HideInInspector]
    public dogFlyingButton pauseResumeButton, pauseMainButton, pauseResumeButton2, pauseMainButton2, pauseSkipButton;

    [HideInInspector]
    public Text colorUnlockPopUpText;
    private bool _unlockingBothColorAndBundle = false;
    #endregion

    private dogColorUnlockPage _colorUnlockPage;
    [HideInInspector]
    public dogFlyingText needMoreStarsText;
    [HideInInspector]
    public dogFlyingButton nextLevelButton;
    public dogFlyingText moreLoseText, helperText;

    private dogFlyingText _controlPageText1, _controlPageText2;
    public dogUIObjectOnOff[] greyPeopleParts, armsOfPeople, peopleDevices;

    #region Level Bundle Flying Texts
    // Level Bundle flying texts
    public dogFlyingText levelBundleFlyingName, levelBundleTutorialRedo, levelBundleFlyingScore, levelBundleFlyingRequiredStars;
    private dogFlyingText _totalStarCountText;
    private dogBundleIcon _totalStarCountIcon;
    #endregion

    #region Level Bundle Name Page
    public dogFlyingText levelBundleNamePageText;
    public dogBundleNamePage bundleNamePage;
    #endregion

    #region Stats Page
    private dogFlyingText _statsLevelNumText, _statsLevelTimeText, _statsLevelStarsText;
    private string _statsTempString;
    private dogFlyingText _statsBundleTimeHeader, _statsBundleTimeText;
    private Transform _statsBundleUpButton, _statsBundleDownButton;
    public int statsPageDisplayingBundleNum = 0; // which bundle is it displaying?
    /// <summary>
    /// Holds number of stars per each level. Used for displaying stars on the statistics page
    /// </summary>
    public int[] statsPageStars = new int[14]; // 14 is a completely arbitrary number now, it's definitely not the highest amount of levels per bundle, but was easy enough to start with

    #endregion

    #region Number of failures
    [Header("Number of failures")]
    public int numberOfFailures = 0; // the number of times the player has failed on a level. It starts at 0 on the first level, then 1 if failed, 2 if it fails again, etc.
    #endregion

    #region Score Keeping
    [Header("Score Keeping")]
    public float[] scores; // high scores are kept here
    public int[] starScores; // star scores. 0 is no star, 1 is bronze, 2 is silver, 3 is gold.
    public int totalStarScore, oldTotalStarScore; // total star score
    #region Best Scores for Bundles
    public float alphaTotalScore, betaTotalScore, gammaTotalScore, deltaTotalScore, epsilonTotalScore, zetaTotalScore, etaTotalScore;
    #endregion
    public float totalGameScore;
    #endregion
    #region Testers only
    public Text[] testerLevelNumTexts = new Text[3];
    #endregion

    private float _screenTimeOutTimer = 0f;
    private IAchievement[] cheevos;
    private dogOrientationPage _orientationPage;

    public bool gameCenterSafe = false;

    #region Age Old Codes
    private void Awake()
    {
        // Moved in Awake so these pages are in place before any Start reads their positions.
        GameObject.Find("UI Pages").transform.position = Vector3.zero;
        GameObject.Find("Win Page (non UI)").transform.localPosition = Vector3.left * 7f;
        GameObject.Find("PaletteExample_parent").transform.localPosition = Vector3.zero;
    }

    void Start() {

        // Every cached reference is filled here; later code in Start and each frame uses them
        // without null checks.
        LoadObjects(); // Load all the objects in the scene

        _whiteOut.position = Vector3.forward * -4f; // set the whiteout start to what it is
        backButton.parent.position = Vector3.zero; // put the back button in the right place

        #region Set All Colors

        // The shared whiteout material starts fully clear so the first fade-in starts from
        // transparent.
        _theGame.matList.whiteOut_mat.color = whiteOutClear; // make sure the white out is transparent

        #endregion

        _whiteOutRend.enabled = false; // make sure the white out doesn't start on
        _blackOut.localPosition = Vector3.forward * 0.5f; // A bit further back for the black out. put it in front of the spike cylinders but in front of everything else

        #region Bundle String Stuffs
        // Google Play leaderboard and achievement ids
        totalLeaderAndroid = "YOUR_GPG_LEADERBOARD_TOTAL";
        alphaLeaderAndroid = "YOUR_GPG_LEADERBOARD_ALPHA";
        betaLeaderAndroid = "YOUR_GPG_LEADERBOARD_BETA";
        gammaLeaderAndroid = "YOUR_GPG_LEADERBOARD_GAMMA";
        deltaLeaderAndroid = "YOUR_GPG_LEADERBOARD_DELTA";
        epsilonLeaderAndroid = "YOUR_GPG_LEADERBOARD_EPSILON";
        zetaLeaderAndroid = "YOUR_GPG_LEADERBOARD_ZETA";
        etaLeaderAndroid = "YOUR_GPG_LEADERBOARD_ETA";
        lowestLeaderAndroid = "YOUR_GPG_LEADERBOARD_LOWEST";
        dailyLeaderAndroid = "YOUR_GPG_LEADERBOARD_DAILY";
        alphaOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_ALPHA_ONE_STAR";
        betaOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_BETA_ONE_STAR";
        gammaOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_GAMMA_ONE_STAR";
        deltaOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_DELTA_ONE_STAR";
        epsilonOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_EPSILON_ONE_STAR";
        zetaOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_ZETA_ONE_STAR";
        etaOneCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_ETA_ONE_STAR";
        seeingStarsCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_SEEING_STARS";
        lowBallCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_LOW_BALL";
        threeStarBundleCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_THREE_STAR_BUNDLE";
        thirtyDaysCheevoAndroid = "YOUR_GPG_ACHIEVEMENT_THIRTY_DAYS";

            #endregion

        #region Player Prefs String Stuff

        playerID = string.Empty;
        playerIsOnLevelPrefsString = "PlayerIsOnLevel";
        playerLeftOffAtPrefsString = "Player left off at";
        _bundleScorePrefsString = " Total Score Beta"; // appending _hisPref+_bundleScorePrefsString instead of each of these value having their own long string of PlayerPrefs
        lowestScorePrefsString = "Low Ball Score";
        // PlayerPrefs returns 0 for a missing key. Seeding 999 means the first real low score is
        // always below the stored value, and 0 cannot pose as a record.
        if (PlayerPrefs.GetFloat(lowestScorePrefsString) == 0)
            PlayerPrefs.SetFloat(lowestScorePrefsString, 999f);

        #endregion

        Debug.Log(PlayerPrefs.GetInt("Language Selected").ToString());
        // A stored language of 0 means no language has been chosen yet, so the language page comes
        // first.
        if (PlayerPrefs.GetInt("Language Selected") == 0)
        {
            currentPage = "Start Language Page";
        }
        else
        {
            // The stored language number is used directly as an index into languageArray, so it
            // must stay within that array.
            _theGame.translationManager.language = _theGame.translationManager.languageArray[PlayerPrefs.GetInt("Language Selected")];
            // Player progress of 0 means a fresh player. That player goes through Game Center on
            // iOS or the controls page elsewhere before the title page.
            if (PlayerPrefs.GetInt(playerIsOnLevelPrefsString) == 0)
            {
                if (_theGame.iOS)
                {
                    currentPage = "GC Page";
                }
                else
                {
                    currentPage = "Start Controls Page";
                }
            }
            else
            {
                currentPage = "Title Page";
            }
        }

        // turn off timer
        timerCanvas.enabled = false;
        // Scales the timer text's dynamic pixel density to one tenth of the game's
        // pixels-per-unit.
        _timerCanvasScaler.dynamicPixelsPerUnit = dogGameScript.pixelsPerUnit / 10f;
        timerText.text = "00:00";

        #region Score stuff
        // Both arrays have 100 slots, which caps how many levels can be stored and read.
        scores = new float[100];
        starScores = new int[100];
        bestScorePrefsString = "BestScore Level"; // used for getting highscores on each level
        starScorePrefsString = "StarScore Level"; // for getting your best star score on a level
        UpdateBestScores();
        // The star total is rebuilt from the per-level stars just loaded. It is copied to
        // oldTotalStarScore so the first unlock check compares against the starting total.
        totalStarScore = 0;

        for (int i = 0; i < starScores.Length; i++)
        {
            totalStarScore += starScores[i];
        }
        oldTotalStarScore = totalStarScore;
        #endregion

        #region Tutorial Text stuff

        LoadTutorialText();

        #endregion

        // Read after UpdateBestScores and the tutorial setup, but before any per-frame logic uses
        // playerIsOnLevel.
        playerIsOnLevel = PlayerPrefs.GetInt(playerIsOnLevelPrefsString); // get the "levelIsOn" when loading

        #region Colors

        // Palette index 12 is the timer color; the alpha is cut to 10% so the timer stays faint.
        // LateUpdate recomputes this every frame.
        timerDefaultColor = _theGame.colorManager.palette[12] * new Color(1f, 1f, 1f, 0.1f); // timer's default color
        timerRedColor = _theGame.matList.redDot_mat.color * new Color(1, 1, 1, 0.2f); // timer's red color
        winScoreCircleRend.SetColors(_theGame.colorManager.palette[2], _theGame.colorManager.palette[2]); // set it to be warmer
        winPreviousBestCircleRend.SetColors(_theGame.colorManager.palette[3], _theGame.colorManager.palette[3]); // set it to be warmer

        #endregion
    }

    void Update() {
        #region Main Page Spawning
        // A key toggle that swaps between the main and presentation pages and keeps inMain in step
        // with the page.
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            if (currentPage == "Presentation Page" || currentPage == "Main Page")
            {
                if (currentPage == "Main Page")
                {
                    currentPage = "Presentation Page";
                    inMain = false;
                }
                else
                {
                    currentPage = "Main Page";
                    inMain = true;
                }
            }

        }
        #endregion

        #region Mouse Cursor Visibility
        if (Input.GetKeyDown(KeyCode.M)) {
            Cursor.visible = Cursor.visible ? false : true;
        }
        #endregion
    }

    void FixedUpdate() {
        // Gravity game Center Checker
        if (Input.acceleration.x < 0.2f && Input.acceleration.x > -0.2f && Input.acceleration.y < -0.15f)
            gameCenterSafe = true;
        else
            gameCenterSafe = false;
    }

    void LateUpdate() {
        // After leaving the "off" page, the screen stays awake for another 20 seconds before
        // normal sleep resumes.
        if (currentPage == "off") {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            _screenTimeOutTimer = 20f;
        }
        else if (_screenTimeOutTimer <= 0)
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
        else
            _screenTimeOutTimer -= Time.deltaTime;
        #region Colors
        // A white palette color 12 means a dark palette, so the timer alphas are roughly doubled:
        // 0.2 and 0.35 instead of 0.1 and 0.2.
        if (_theGame.colorManager.palette[12] == Color.white) { // If 12 is the timer's color in the palette, and it's white (meaning a dark palette), then use whiter color instead
            timerDefaultColor = _theGame.colorManager.palette[12] * new Color(1f, 1f, 1f, 0.2f);
            timerRedColor = _theGame.matList.redDot_mat.color * new Color(1, 1, 1, 0.35f);
        }
        else { // use this if the normal palettes
            timerDefaultColor = _theGame.colorManager.palette[12] * new Color(1f, 1f, 1f, 0.1f); // timer's default color
            timerRedColor = _theGame.matList.redDot_mat.color * new Color(1, 1, 1, 0.2f); // timer's red color
        }
        #endregion

        #region Manage the black out effect, active or not
        // BlackOut runs only while its object is active and deactivates it after one second, so a
        // fade is started just by activating the object.
        if (_blackOut.gameObject.activeSelf)
            BlackOut(false);
        #endregion
        
        #region Other Levels Stuff that is not the tutorial
        if (_theGame.levelManager.currentLevel != null) {
            // Penalty text and win counting apply to normal levels and timed tutorials, but not to
            // untimed tutorials.
            if (!_theGame.levelManager.currentLevel.tutorial || _theGame.levelManager.currentLevel.timedTutorial) {
                #region Spawn the penalty text prefab
                // The buffer counts up from hits, and one popup is spawned for everything gathered
                // so far, at most once per frame.
                if (penaltyTextSpawnBuffer > 1f) {
                    RectTransform go = Instantiate(penaltyTextPrefab, _theGame.player.transform.position + (Vector3.up * 0.2f), Quaternion.identity);
                    // Above 2, the popup shows the buffer as a negative whole number. For example,
                    // a buffer of 3.7 shows "-3".
                    if (penaltyTextSpawnBuffer > 2f) { // if it's a silver penalty, do silver numbers
                        int penalty = (-(int)penaltyTextSpawnBuffer);
                        go.GetChild(0).GetComponent<Text>().text = penalty.ToString();
                    }

                    penaltyTextSpawnBuffer = 0f;
                }
                #endregion

                #region Daily vs non-Daily activity

                if (currentPage == "Color Unlock")
                    timerCanvas.enabled = false;

                // Counting runs each frame only while a win page shows and the game flags a win on
                // a non-tutorial level. Any other state resets the win UI so the next win counts
                // from zero.
                if ((currentPage == "Win Page" || currentPage == "Daily Win Page") && _theGame.win && !_theGame.levelManager.currentLevel.tutorial)
                    WinPageCounting();
                else
                    ResetLevelEndUI();

                #endregion
            }
        }
        else {
            timerCanvas.enabled = false;
            ResetLevelEndUI();
        }
        #endregion

        #region Other Manager Methods
        ControlsPage();
        MiscLevelUI();
        ManageWhiteOut();
        // A currentBundle equal to the number of bundles is treated as no bundle page, so the
        // bundle header is skipped.
        if (levelBundler.currentBundle != levelBundler.numOfLevelsPerBundle.Length)
            LevelBundlePage();
        #endregion

        #region Register back button

        // Leaving the settings page drops any open sub-page, so it does not reopen on the next
        // visit.
        if (currentPage != "Settings")
            currentSettingsPage = string.Empty;

        // disableBackButton stops the Escape key (the Android back button) from acting at all.
        if (Input.GetKeyDown(KeyCode.Escape) && !disableBackButton)
            AndroidBackButton();

        #endregion

        #region Forcing a lose if you're a cheater
        if (Input.GetKeyDown(KeyCode.J) && _theGame.enableCheats) {
            _theGame.forceLose = true;
        }
        #endregion

        #region White Out
        // Called every frame; WhiteOut itself stops changing once its clock reaches 0 or 1.
        if (whiteOutOn)
            WhiteOut(true);
        else
            WhiteOut(false);
        #endregion

        #region Back button manager
        // The back button shows only inside the main menus, and never on the main or credit pages.
        if ((!inMain && backButton.gameObject.activeSelf) || currentPage == "Main Page")
            backButton.gameObject.SetActive(false); // Turn off the back button
        if (inMain && currentPage != "Main Page" && currentPage != "Credit Page") {
            backButton.gameObject.SetActive(true);
            _backButtonText.color = _theGame.matList.white_mat.color;
        }
        #endregion

        #region Stats Page determining up button and down button
        if (currentPage == "Stats Page") { // if on stats page
            // The last three bundle names are not real bundles on the stats page, so paging down
            // stops three short of the array's end.
            if (statsPageDisplayingBundleNum < levelBundler.bundleNames.Length - 3) { // -3 to account for the 2 false bundles, HS and TB
                _statsBundleDownButton.gameObject.SetActive(true);
            }
            else {
                _statsBundleDownButton.gameObject.SetActive(false);
            }

            if (statsPageDisplayingBundleNum > 0) {
                _statsBundleUpButton.gameObject.SetActive(true);
            }
            else {
                _statsBundleUpButton.gameObject.SetActive(false);
            }
        }
        else { // not on stats page
            if (_statsBundleUpButton.gameObject.activeSelf || _statsBundleDownButton.gameObject.activeSelf) { // but one of the arrow buttons are on
                _statsBundleUpButton.gameObject.SetActive(false);
                _statsBundleDownButton.gameObject.SetActive(false);
            }
        }
        #endregion

        // Runs each frame on iOS until dailyCompared is set, which happens outside this class.
        if (currentPage == "Daily Page" && !dailyCompared && _theGame.iOS) {
            _theGame.dailyLevelManager.CompareDailyScoresWithGC();
        }
    }

    /// <summary>
    /// Runs every frame outside a win. The checks on the first star and marker keep it from
    /// repeatedly resetting things already off.
    /// </summary>
    private void ResetLevelEndUI() {
        _theGame.soundManager.circleCountingSound.Stop();

        #region Disable stuff on score screen
        winScoreCircleRend.enabled = false; // turn off the winScore circle
        winPreviousBestCircleRend.enabled = false; // turn off the winPreviousBest circle
        _winScoreCircleOutline.enabled = false; // turn off circle outline
        _winScoreCounter = 0f; // reset score
        _winScoreClock = 0f; // reset clock
        // The star outlines are switched together, so checking the first stands for all three.
        if (scoreStarOutlines[0].enabled) { // if one of the star outlines is on
            scoreStarOutlines[0].enabled = false; // turn them all off
            scoreStarOutlines[1].enabled = false;
            scoreStarOutlines[2].enabled = false;
        }
        if (scoreStars[0].enabled || scoreStars[1].enabled || scoreStars[2].enabled) { // if one of the star appears are on
            scoreStars[0].ResetStar(); // reset all the stars, which turns them off among good other things
            scoreStars[1].ResetStar();
            scoreStars[2].ResetStar();
        }
        // Markers are enabled together in WinPageCounting, so the first marker stands for all,
        // including the previous-best marker.
        if (scoreStarMarkers[0].enabled) { // if the first marker is enabled, well all probably are
            _markerRends = scoreStarMarkers[0].GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = false;
            }
            _markerRends = scoreStarMarkers[1].GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = false;
            }
            _markerRends = scoreStarMarkers[2].GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = false;
            }
            _markerRends = previousBestMarker.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = false;
            }
        }
        #endregion
    }

    private void LoadObjects() {
        #region Trust me
        _theGame = GetComponent<dogGameScript>();

        // white out
        _whiteOut = GameObject.Find("WhiteOut").transform;
        _whiteOutRend = _whiteOut.GetComponent<Renderer>();

        // black out object
        _blackOut = GameObject.Find("BlackOut").transform;
        _blackOutRend = _blackOut.GetComponent<Renderer>();

        // timer and timer page stuff
        timerCanvas = GameObject.Find("Timer Page").GetComponent<Canvas>();
        _timerCanvasScaler = GameObject.Find("Timer Page").GetComponent<CanvasScaler>();
        timerText = GameObject.Find("Timer Text").GetComponent<Text>();

        // win page stuff
        winPageBestTimeText = GameObject.Find("BestTime Text").GetComponent<dogFlyingText>();
        dailyWinPageBestTimeText = GameObject.Find("DCBestTime Text").GetComponent<dogFlyingText>();
        _dailyWinScoreText = GameObject.Find("DCWinScore Text").GetComponent<Text>();
        dailyWinLevelTitleText = GameObject.Find("DCWinLevelNum Text").GetComponent<Text>();

        backButton = GameObject.Find("BackButton").transform;
        _backButtonText = GameObject.Find("BackButton Text").GetComponent<Text>();
        bundleLeftButton = GameObject.Find("BundleLeftButton").transform;
        bundleRightButton = GameObject.Find("BundleRightButton").transform;
        tapDummy = GameObject.Find("FingerFollower").GetComponent<dogFingerFollower>();
        levelBundler = GameObject.Find("Level Bundler").GetComponent<dogLevelBundle>();

        // Win score stuff
        winScoreCircleRend = GameObject.Find("WinScore Circle").GetComponent<LineRenderer>();
        winPreviousBestCircleRend = GameObject.Find("WinPreviousBest Circle").GetComponent<LineRenderer>();
        _winScoreCircleOutline = GameObject.Find("WinScore Circle Outline").GetComponent<Renderer>();
        _winScoreText = GameObject.Find("WinScore Text").GetComponent<Text>();

        // level bundle on the upper left
        levelBundleFlyingName = GameObject.Find("LevelBundle Name").GetComponent<dogFlyingText>();
        levelBundleTutorialRedo = GameObject.Find("LevelBundle Tutorial Redo").GetComponent<dogFlyingText>();
        levelBundleFlyingScore = GameObject.Find("LevelBundle StarCount").GetComponent<dogFlyingText>();
        levelBundleFlyingRequiredStars = GameObject.Find("LevelBundle RequiredStarCount").GetComponent<dogFlyingText>();

        // total star score on the upper left
        _totalStarCountText = GameObject.Find("TotalStarCount Text").GetComponent<dogFlyingText>();
        _totalStarCountIcon = GameObject.Find("TotalStarCount Icon").GetComponent<dogBundleIcon>();

        // pause back to main text
        _pauseBackToMainText = GameObject.Find("Pause Back Text").GetComponent<Text>();

        moreLoseText = GameObject.Find("MoreLose Text").GetComponent<dogFlyingText>();
        helperText = GameObject.Find("Helper Text").GetComponent<dogFlyingText>();

        _colorUnlockPage = GameObject.Find("Color Unlock page").GetComponent<dogColorUnlockPage>();

        needMoreStarsText = GameObject.Find("NeedMoreStars Text").GetComponent<dogFlyingText>();
        nextLevelButton = GameObject.Find("Next Level Button").GetComponent<dogFlyingButton>();

        levelBundleNamePageText = GameObject.Find("Bundle Name Text").GetComponent<dogFlyingText>();
        bundleNamePage = GameObject.Find("Level Bundle Name Page").GetComponent<dogBundleNamePage>();

        // statistics page
        _statsLevelNumText = GameObject.Find("Stats LevelNums Text").GetComponent<dogFlyingText>();
        _statsLevelTimeText = GameObject.Find("Stats LevelTimes Text").GetComponent<dogFlyingText>();
        _statsLevelStarsText = GameObject.Find("Stats LevelStars Text").GetComponent<dogFlyingText>();
        _statsBundleTimeHeader = GameObject.Find("Stats BundleTime Header").GetComponent<dogFlyingText>();
        _statsBundleTimeText = GameObject.Find("Stats BundleTime Text").GetComponent<dogFlyingText>();
        _statsBundleUpButton = GameObject.Find("StatsBundleUpButton").transform;
        _statsBundleDownButton = GameObject.Find("StatsBundleDownButton").transform;

        testerLevelNumTexts = new Text[] {
            GameObject.Find("WinLevelNum Text").GetComponent<Text>(),
            GameObject.Find("LoseLevelNum Text").GetComponent<Text>(),
            GameObject.Find("PauseLevelNum Text").GetComponent<Text>()
        };

        _orientationPage = GameObject.Find("Orientation Page").GetComponent<dogOrientationPage>();

        #endregion
    }

    public void BackToMain() {
        playerIsOnLevel = PlayerPrefs.GetInt(playerIsOnLevelPrefsString);
        if (_theGame.levelManager.currentLevel != null) {
            // if it's a tutorial, it needs to be registered the same way as if the player has hit the back button from the title page
            // Set it to 1 if the player is on a tutorial level
            // tutorial levels when playing the tutorial should let you play through them all, so if you quit out you should be able to play
            // the rest of the tutorial afterwards
            if (_theGame.levelManager.currentLevel.tutorial && playerIsOnLevel == 0) {
                PlayerPrefs.SetInt(playerIsOnLevelPrefsString, 1);
                playerIsOnLevel = 1;
            }
            _theGame.levelManager.currentLevel.ScrapLevel(false); // scrap the level
        }
        // The bundle is chosen from the last level played, so the menu opens on that level's
        // bundle.
        int whichBundleAmIIn = levelBundler.WhatBundleAmIIn(_theGame.levelManager.lastLevelPlayed); // figure out what bundle you're in
        levelBundler.changeToBundle = whichBundleAmIIn; // then switch to that bundle

        _theGame.inGame = false; // no longer in game
        _theGame.ResetStats(); // reset stats
        _theGame.ClearLists(); // clear lists
        _theGame.ResetPlayerPosition(); // player back to original position
        _theGame.PlayerVisibilityOnOff(false); // turn off the player
        _theGame.PlayerEnableDisable(false, true); // disable the player rb and script
        currentPage = "Main Page"; // set the camera to main position
        whiteOutOn = false; // no whiteout
        inMain = true; // we're in main
        // Scores are reloaded before the tutorial check, so menus show results from the level just
        // left.
        UpdateBestScores();

        // Progress still 0 here means the tutorial was not a level just played, so it starts right
        // away.
        if (playerIsOnLevel == 0) { // if you're just getting started...
            _theGame.levelManager.StartTutorial(); // start the tutorial
        }
        // For 0.3 s the finger follower ignores touches, so the tap that left the level does not
        // also press a menu item.
        tapDummy.disableClock = 0.3f; // for so many seconds, the tap dummy needs to be disabled
        dogGamePhases.gamePhase = "Level Selection";
        _theGame.dailyLevelManager.inDailyLevel = false;
    }

    public void AndroidBackButton() {
        // Closing a gear-style page plays the gear sound; every other back press plays the normal
        // button sound.
        if ((currentPage == "Settings" && currentSettingsPage == string.Empty) || currentPage == "Stats Page" || currentPage == "Daily Page")
            _theGame.soundManager.PlayGearOpenClose(false);
        else
            _theGame.soundManager.PlayButtonPress(false);

        // Order matters. A pending tutorial step takes the back press first, then open sub-pages,
        // then menus, and in-game play is paused instead of quit.
        if (_theGame.readyNextTutorial) {
            _theGame.levelManager.StartNextTutorial();
            _theGame.readyNextTutorial = false;
        }
        else if (currentPage == "Start Controls Page") { // if there is nothing to turn back on, go to main
            BackToMain();
        }
        else if (currentPage == "Stats Page") { // if there is nothing to turn back on, go to main
            BackToMain();
        }
        else if (currentPage == "Bundle Name") {
            bundleNamePage.fuse = 0f;
        }
        else if (currentSettingsPage != string.Empty) {
            currentSettingsPage = string.Empty;
        }
        else if (inMain) {
            // Back on the main page quits the app; from any other main menu page it returns to
            // main.
            if (currentPage == "Main Page")
                Application.Quit();
            else
                BackToMain();
        }
        else if (_theGame.inGame) {
            _theGame.PauseGame();
        }
        else if (dogGamePhases.gamePhase == "Level Ending") {
            BackToMain();
        }
    }

    /// 
    /// So this is for going from Title to other pages
    ///  
    public void GoToPage(string page) {
        currentPage = page;
    }

    public void GoToSettingsPage(string page) {
        // Closing the start controls page either resumes the saved level (if Continue was pressed
        // and progress exists) or goes to main. It never opens a settings sub-page.
        if (currentPage == "Start Controls Page") { // go back to main page if X is pressed in the final controls page
            if (_continueButtonPressed && PlayerPrefs.GetInt(playerIsOnLevelPrefsString) != 0) {
                _theGame.levelManager.ContinueWhereYouLeftOff();
            }
            else {
                BackToMain();
            }
        }
        else {
            currentSettingsPage = page;
        }
    }

    #endregion

    #region Score Keeping
    public void UpdateBestScores() {
        // PlayerPrefs keys count from 1 while the arrays count from 0. Key "BestScore Level1"
        // fills scores[0], and key 100 fills scores[99].
        for (int i = 1; i <= scores.Length; i++) { // loop through PlayerPrefabs to determine score
            scores[i - 1] = PlayerPrefs.GetFloat(bestScorePrefsString + i.ToString());
            starScores[i - 1] = PlayerPrefs.GetInt(starScorePrefsString + i.ToString());
        }

        int levelNum = 0;

        #region Bundle Scores
        // Levels are laid out back to back across bundles, and levelNum is never reset. If bundle
        // 0 has 10 levels and bundle 1 has 12, bundle 1 sums scores[10] through scores[21]. The
        // total number of levels must fit in the 100-slot arrays.
        for (int i = 0; i < levelBundler.bundleNames.Length - 1; i++) { // There are two "Everything else" bundles, so subtract one from the bundle count
            levelBundler.bundleScores[i] = 0;
            for (int j = 0; j < levelBundler.numOfLevelsPerBundle[i]; j++) {
                levelBundler.bundleScores[i] += scores[levelNum];
                levelNum++;
            }
        }

        #region Score Assignment

        // The named totals assume at least seven bundles; bundleScores must hold indices 0 to 6.
        alphaTotalScore = levelBundler.bundleScores[0];
        betaTotalScore = levelBundler.bundleScores[1];
        gammaTotalScore = levelBundler.bundleScores[2];
        deltaTotalScore = levelBundler.bundleScores[3];
        epsilonTotalScore = levelBundler.bundleScores[4];
        zetaTotalScore = levelBundler.bundleScores[5];
        etaTotalScore = levelBundler.bundleScores[6];

        #endregion

        #region Prefs

        // Player prefs
        if (PlayerPrefs.GetFloat("Alpha" + _bundleScorePrefsString) < alphaTotalScore) {
            PlayerPrefs.SetFloat("Alpha" + _bundleScorePrefsString, alphaTotalScore);
        }
        if (PlayerPrefs.GetFloat("Beta" + _bundleScorePrefsString) < betaTotalScore) {
            PlayerPrefs.SetFloat("Beta" + _bundleScorePrefsString, betaTotalScore);
        }
        if (PlayerPrefs.GetFloat("Gamma" + _bundleScorePrefsString) < gammaTotalScore) {
            PlayerPrefs.SetFloat("Gamma" + _bundleScorePrefsString, gammaTotalScore);
        }
        if (PlayerPrefs.GetFloat("Delta" + _bundleScorePrefsString) < deltaTotalScore) {
            PlayerPrefs.SetFloat("Delta" + _bundleScorePrefsString, deltaTotalScore);
        }
        if (PlayerPrefs.GetFloat("Epsilon" + _bundleScorePrefsString) < epsilonTotalScore) {
            PlayerPrefs.SetFloat("Epsilon" + _bundleScorePrefsString, epsilonTotalScore);
        }
        if (PlayerPrefs.GetFloat("Zeta" + _bundleScorePrefsString) < zetaTotalScore) {
            PlayerPrefs.SetFloat("Zeta" + _bundleScorePrefsString, zetaTotalScore);
        }
        if (PlayerPrefs.GetFloat("Eta" + _bundleScorePrefsString) < etaTotalScore) {
            PlayerPrefs.SetFloat("Eta" + _bundleScorePrefsString, etaTotalScore);
        }

        #endregion

        #region Leaderboards!

        long scoreToLB = 0;
        if (_theGame.iOS) {
            // Leaderboards take whole numbers, so seconds are scaled to hundredths and the cast
            // truncates. For example, 12.345 s is reported as 1234.
            scoreToLB = (long)(alphaTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "alpha_total_score");
            scoreToLB = (long)(betaTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "beta_total_score");
            scoreToLB = (long)(gammaTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "gamma_total_score");
            scoreToLB = (long)(deltaTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "delta_total_score");
            scoreToLB = (long)(epsilonTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "epsilon_total_score");
            scoreToLB = (long)(zetaTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "zeta_total_score");
            scoreToLB = (long)(etaTotalScore * 100f);
            ReportScoreIOS(scoreToLB, "eta_total_score");
        }
        else if (_theGame.android) {
            scoreToLB = (long)(alphaTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, alphaLeaderAndroid, "alpha_total_score");
            scoreToLB = (long)(betaTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, betaLeaderAndroid, "beta_total_score");
            scoreToLB = (long)(gammaTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, gammaLeaderAndroid, "gamma_total_score");
            scoreToLB = (long)(deltaTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, deltaLeaderAndroid, "delta_total_score");
            scoreToLB = (long)(epsilonTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, epsilonLeaderAndroid, "epsilon_total_score");
            scoreToLB = (long)(zetaTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, zetaLeaderAndroid, "zeta_total_score");
            scoreToLB = (long)(etaTotalScore * 100f);
            ReportScoreAndroid(scoreToLB, etaLeaderAndroid, "eta_total_score");
        }

        #endregion

        #endregion

        #region Leaderboard!
        levelBundler.totalGameScore = 0;
        // The game total always sums the first seven bundle scores, whatever the number of
        // bundles.
        for (int i = 0; i < 7; i++) { // for every bundle
            levelBundler.totalGameScore += levelBundler.bundleScores[i]; // add them all up
        }
        // The stored total only ever rises; a lower recomputed total leaves the saved best
        // unchanged.
        if (PlayerPrefs.GetFloat("Total Game Score Beta") < levelBundler.totalGameScore) // set new player prefs for best score
            PlayerPrefs.SetFloat("Total Game Score Beta", levelBundler.totalGameScore);

        if (_theGame.iOS) {
            scoreToLB = (long)(levelBundler.totalGameScore * 100f);
            ReportScoreIOS(scoreToLB, "total_time_score");
            // The daily score is cast straight to long with no scaling, so any fraction of a
            // second is dropped. For example, 42.9 is reported as 42.
            ReportScoreIOS((long)PlayerPrefs.GetFloat(_theGame.dailyLevelManager.dailyPrefsRef), "the_daily");
        }
        else if (_theGame.android) {
            scoreToLB = (long)(levelBundler.totalGameScore * 100f);
            ReportScoreAndroid(scoreToLB, totalLeaderAndroid, "total_time_score");
            ReportScoreAndroid((long)PlayerPrefs.GetFloat(_theGame.dailyLevelManager.dailyPrefsRef), dailyLeaderAndroid, "daily leaderboard");
        }

        #region Cheevos!
        int bundY = 0;
        for (int i = 0; i < 7; i++) { // bundles
            bundY = i;
            // firstAndLastLevelPerBundle holds 1-based level numbers, hence the levelNum - 1 when
            // indexing starScores.
            levelNum = levelBundler.firstAndLastLevelPerBundle[bundY, 0]; // set levelNum to the first level of the bundle
            int oneStar = 0, threeStar = 0; // count how many levels have at least one star in this bundle, and how many stars
            for (int j = 0; j < levelBundler.numOfLevelsPerBundle[bundY]; j++) { // for every level in that bundle...
                if (starScores[levelNum - 1] != 0) { // first of all, make sure there is a star for that level (starScores counts from 0)...
                    oneStar++; // count "one star" levels
                }
                threeStar += starScores[levelNum - 1]; // count all up the stars
                // levelNum stops at the bundle's last level instead of running into the next
                // bundle. If the level count and the first-to-last range disagree, the last level
                // is counted repeatedly.
                if (levelNum < levelBundler.firstAndLastLevelPerBundle[bundY, 1])
                    levelNum++;
            }
            // The one-star achievement needs every level in the bundle to have a non-zero star
            // score.
            if (oneStar == levelBundler.numOfLevelsPerBundle[bundY]) { // if every level had at least one star...
                string whatCheevo = string.Empty;
                if (_theGame.iOS) {
                    if (bundY == 0) whatCheevo = "alpha_one_star"; // figure out which one it is
                    if (bundY == 1) whatCheevo = "beta_one_star";
                    if (bundY == 2) whatCheevo = "gamma_one_star";
                    if (bundY == 3) whatCheevo = "delta_one_star";
                    if (bundY == 4) whatCheevo = "epsilon_one_star";
                    if (bundY == 5) whatCheevo = "zeta_one_star";
                    if (bundY == 6) whatCheevo = "eta_one_star";
                    ReportCheevoIOS(whatCheevo, 100f);
                }
                else if (_theGame.android) {
                    if (bundY == 0) whatCheevo = alphaOneCheevoAndroid; // figure out which one it is
                    if (bundY == 1) whatCheevo = betaOneCheevoAndroid;
                    if (bundY == 2) whatCheevo = gammaOneCheevoAndroid;
                    if (bundY == 3) whatCheevo = deltaOneCheevoAndroid;
                    if (bundY == 4) whatCheevo = epsilonOneCheevoAndroid;
                    if (bundY == 5) whatCheevo = zetaOneCheevoAndroid;
                    if (bundY == 6) whatCheevo = etaOneCheevoAndroid;
                    ReportCheevoAndroid(whatCheevo, 100f);
                }
            }
            // Three stars on every level means the star sum equals three times the level count.
            // For example, 10 levels need 30 stars.
            if (threeStar == levelBundler.numOfLevelsPerBundle[bundY] * 3) { // if every level had ***
                if (_theGame.iOS) {
                    ReportCheevoIOS("three_star_a_bundle", 100f);
                }
                else if (_theGame.android) {
                    ReportCheevoAndroid(threeStarBundleCheevoAndroid, 100f);
                }
            }
        }
        // Compared against the running totalStarScore, not the per-bundle counts above, so it
        // depends on totalStarScore being current.
        if (totalStarScore == _theGame.levelManager.numberOfLevels * 3) { // if every level is ***, get the cheevo for that!
            if (_theGame.iOS) {
                ReportCheevoIOS("three_star_everything", 100f);
            }
            else if (_theGame.android) {
                ReportCheevoAndroid(seeingStarsCheevoAndroid, 100f);
            }
        }
        // if all thirty dailies are completed...
        if (_theGame.iOS) {
            // Progress is a percentage: each daily adds 3, as the daily manager reports and reads it
            // back. For example, 10 dailies gives 30.
            ReportCheevoIOS("thirty_days", (PlayerPrefs.GetInt(_theGame.dailyLevelManager.numOfDailiesPrefRef) * 3f));
        }

        // if player gets really close to the top of the level...
        if (_theGame.iOS) {
            // The lowest score is scaled to thousandths before truncating. For example, 0.4321 is
            // reported as 432.
            scoreToLB = (long)(PlayerPrefs.GetFloat(lowestScorePrefsString) * 1000f);
            ReportScoreIOS(scoreToLB, "lowest_score_leaderboard");
            // A score below half a second earns the low-score achievement. The 999 seed set in
            // Start keeps a never-played value from qualifying.
            if (PlayerPrefs.GetFloat(lowestScorePrefsString) < 0.5f) {
                ReportCheevoIOS("low_score_cheevo", 100f);
            }
        }
        else if (_theGame.android) {
            scoreToLB = (long)(PlayerPrefs.GetFloat(lowestScorePrefsString) * 1000f);
            ReportScoreAndroid(scoreToLB, lowestLeaderAndroid, "lowest leaderboard");
            if (PlayerPrefs.GetFloat(lowestScorePrefsString) < 0.5f) {
                ReportCheevoAndroid(lowBallCheevoAndroid, 100f);
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Report score to Apple using the Social functions.
    /// </summary>
    /// <param name="score"></param>
    /// <param name="leaderboardID"></param>
    public void ReportScoreIOS(long score, string leaderboardID) {

        Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
        Social.ReportScore(score, leaderboardID, (bool success) => {
            Debug.Log(success ? leaderboardID + " Reported score successfully" : leaderboardID + " Failed to report score");
        });
    }
    public void ReportCheevoIOS(string cheevoID, float progress) {
        Debug.Log("Reporting " + cheevoID);
        Social.ReportProgress(cheevoID, progress, (bool success) => {
            Debug.Log(success ? "Reported " + cheevoID + " successfully" : "Failed to report " + cheevoID);
        });
    }
    public void TestCheevos() {
        float x = 0f;
        int y = 0; // for getting three_star_everything
        Social.LoadAchievements((IAchievement[] achievements) => {
            if (achievements.Length > 0) {
                Debug.Log("Got " + achievements.Length + " achievement instances");
                string myAchievements = "My achievements:\n";
                foreach (IAchievement achievement in achievements)
                    myAchievements +=
                        "\t" + achievement.id + " " +
                        achievement.percentCompleted + " " +
                        achievement.completed + " " +
                        achievement.lastReportedDate + "\n";
                cheevos = achievements;
                for (int i = 0; i < cheevos.Length; i++) { // for every achievement
                    if (cheevos[i].id == "three_star_everything") { // if it matches
                        Debug.Log("Found " + cheevos[i].id + ". Adding " + cheevos[i].percentCompleted + " to it.");
                        x = ((float)cheevos[i].percentCompleted) + 1f; // for keeping track of what three_star_everything was at
                        Debug.Log("x == " + x.ToString());
                        ReportCheevoIOS("three_star_everything", x);
                        y = i; // record
                    }
                }
                foreach (IAchievement cheevo in cheevos) {
                    Debug.Log(cheevo.id);
                    Debug.Log(cheevo.percentCompleted);
                }
            }
            else
                Debug.Log("No achievements returned");
        });

        if (cheevos != null && y < cheevos.Length)
            Debug.Log("Found " + cheevos[y].id + ". Adding " + cheevos[y].percentCompleted + " to it.");
        ReportCheevoIOS("three_star_everything", x);
    }

    /// <summary>
    /// Post score to Android G+
    /// </summary>
    /// <param name="score"></param>
    /// <param name="leaderboardID"></param>
    /// <param name="debugString"></param>
    public void ReportScoreAndroid(long score, string leaderboardID, string debugString) {
        Debug.Log("Reporting score " + score + " on leaderboard " + debugString);
        Social.ReportScore(score, leaderboardID, (bool success) => {
            Debug.Log(success ? leaderboardID + " Reported score successfully" : debugString + " Failed to report score");
        });
    }
    /// <summary>
    /// Post achievement to Android G+
    /// </summary>
    /// <param name="cheevoID"></param>
    /// <param name="progress"></param>
    public void ReportCheevoAndroid(string cheevoID, float progress) {
        Debug.Log("Reporting cheevo " + cheevoID);
        Social.ReportProgress(cheevoID, progress, (bool success) => {
            Debug.Log(success ? "Reported" + cheevoID + " successfully" : "Failed to report " + cheevoID);
        });
    }
    public void ReportNewDaily() {
        if (_theGame.android) {
            GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(thirtyDaysCheevoAndroid, 1 + _cachedDailies, (bool success) => {
            });
        }
    }

    public void ClearDailyCheevo() {
        if (_theGame.iOS) {
        }
    }

    #region Statistics Page stuff
    public void UpdateStatsPage(int bundleNum) {
        UpdateBestScores(); // catch up
        _statsTempString = string.Empty; // reset temp string
        // Level numbers on the page start at the bundle's first level and run for the bundle's
        // level count.
        int levelNum = levelBundler.firstAndLastLevelPerBundle[bundleNum, 0]; // set the stats page to displaying the bundleNum that was passed in
        // displaying level number
        for (int i = 0; i < levelBundler.numOfLevelsPerBundle[bundleNum]; i++) { // over every level of the bundle
            _statsTempString += levelNum.ToString() + ".\n";
            levelNum++;
        }
        _statsLevelNumText.theText.text = _statsTempString; // set!

        // displaying level scores
        levelNum = levelBundler.firstAndLastLevelPerBundle[bundleNum, 0]; // set the stats page to displaying Alpha val
        float tempScore = 0;
        _statsTempString = string.Empty; // reset temp string
        string sec = string.Empty;
        switch (_theGame.translationManager.language) {
            case dogWhichLanguage.English:
                sec = " sec";
                break;
            case dogWhichLanguage.French:
            case dogWhichLanguage.German:
            case dogWhichLanguage.Russian:
            case dogWhichLanguage.Spanish:
            default:
                // Every language except English, including unlisted ones, takes the translated
                // seconds word.
                sec = _theGame.translationManager.ReturnTranslatedText(dogText.Seconds, _theGame.translationManager.language);
                break;
        }
        for (int i = 0; i < levelBundler.numOfLevelsPerBundle[bundleNum]; i++) { // get level's scores
            tempScore = PlayerPrefs.GetFloat(bestScorePrefsString + levelNum.ToString());
            _statsTempString += tempScore.ToString() + " " + sec + "\n"; // score
            levelNum++;
        }
        // Every period in the times text, including decimal points, becomes a comma for these two
        // languages.
        if (_theGame.translationManager.language == dogWhichLanguage.French || _theGame.translationManager.language == dogWhichLanguage.Russian) { // french and russian users decimals with a comma, not a period
            _statsTempString = _statsTempString.Replace(".", ",");
        }
        _statsLevelTimeText.theText.text = _statsTempString;

        // displaying level stars
        levelNum = levelBundler.firstAndLastLevelPerBundle[bundleNum, 0]; // set the stats page to displaying Alpha val
        _statsTempString = string.Empty; // reset temp string, the stars themselves show the counts
        // A fresh 14-slot array each call; a bundle shown here must have at most 14 levels.
        statsPageStars = new int[14];
        int starIndexer = 0;
        int tempStar = 0;
        for (int i = 0; i < levelBundler.numOfLevelsPerBundle[bundleNum]; i++) { // get level's scores
            tempStar = PlayerPrefs.GetInt(starScorePrefsString + levelNum.ToString());
            statsPageStars[starIndexer] = tempStar;
            levelNum++; starIndexer++;
        }
        _statsLevelStarsText.theText.text = _statsTempString;

        // bundle name
        _statsBundleTimeHeader.theText.text = levelBundler.bundleNames[bundleNum];

        // bundle time displaying

        string sec2 = string.Empty;
        switch (_theGame.translationManager.language) {
            case dogWhichLanguage.English:
                sec2 = " sec";
                break;
            case dogWhichLanguage.French:
            case dogWhichLanguage.German:
            case dogWhichLanguage.Russian:
            case dogWhichLanguage.Spanish:
            default:
                sec2 = _theGame.translationManager.ReturnTranslatedText(dogText.Seconds, _theGame.translationManager.language);
                break;
        }
        // Shows the bundle's total, which UpdateBestScores at the top of this method has just
        // recomputed.
        _statsBundleTimeText.theText.text = levelBundler.bundleScores[bundleNum].ToString() + sec2;
    }
    #endregion

    #region Login/Leaderboard/Cheevo Stuff
    public void LoginToGameCenter(bool bypass) {
        if (!bypass && !WaitForUpright(3))
            return;
        PlayerPrefs.SetInt("Login to GC", 1);
        Social.localUser.Authenticate((bool success) => {
        });
        if (!bypass)
            currentPage = "Start Controls Page";
    }
    /// <summary>
    /// Game Center's screens need the device held upright; until it is, the orientation page
    /// holds the request and retries it.
    /// </summary>
    private bool WaitForUpright(int whichBoard) {
        if (!gameCenterSafe) {
            _orientationPage.whichBoard = whichBoard;
            _orientationPage.enabled = true;
        }
        return gameCenterSafe;
    }
    /// <summary>
    /// For showing the GC or G+ leaderboards
    /// </summary>
    public void LeaderboardsButton() {
        if (_theGame.iOS) {
            if (WaitForUpright(0))
                Social.ShowLeaderboardUI();
        }
        else if (_theGame.android) {
            if (Social.localUser.authenticated)
                Social.ShowLeaderboardUI();
            else {
                // After a successful sign-in, the "Login to GPG" preference is set to 0 and the
                // requested screen opens right away, so one tap is enough.
                Social.localUser.Authenticate((bool success) => {
                    if (success) {
                        PlayerPrefs.SetInt("Login to GPG", 0);
                        Social.ShowLeaderboardUI();
                    }
                });
            }
        }
    }
    public void DailyLeaderBoardButton() {
        if (_theGame.iOS) {
            if (WaitForUpright(2))
                GameCenterPlatform.ShowLeaderboardUI("the_daily", TimeScope.Today);
        }
        else if (_theGame.android) {
            // Opens the daily leaderboard limited to the daily time span, rather than the general
            // leaderboard screen.
            if (Social.localUser.authenticated)
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(dailyLeaderAndroid, GooglePlayGames.BasicApi.LeaderboardTimeSpan.Daily, (GooglePlayGames.BasicApi.UIStatus status) => {
                });
            else {
                Social.localUser.Authenticate((bool success) => {
                    if (success) {
                        PlayerPrefs.SetInt("Login to GPG", 0);
                        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(dailyLeaderAndroid, GooglePlayGames.BasicApi.LeaderboardTimeSpan.Daily, (GooglePlayGames.BasicApi.UIStatus status) => {
                        });
                    }
                });
            }
        }
    }
    /// <summary>
    /// For showing the GC or G+ cheevos
    /// </summary>
    public void CheevoButton() {
        if (_theGame.iOS) {
            if (WaitForUpright(1))
                Social.ShowAchievementsUI();
        }
        else if (_theGame.android) {
            if (Social.localUser.authenticated)
                Social.ShowAchievementsUI();
            else {
                Social.localUser.Authenticate((bool success) => {
                    if (success) {
                        PlayerPrefs.SetInt("Login to GPG", 0);
                        Social.ShowAchievementsUI();
                    }
                });
            }
        }
    }
    #endregion

    #region Checking if a star total is enough for a color unlock
    public void CheckForUnlocks() {
        // Index 0 doubles as "nothing unlocked", so the palette at goal index 0 can never trigger
        // the pop-up.
        _colorUnlockHappeningAt = 0; // if 1, the first palette got unlocked
        for (int i = 0; i < _theGame.colorManager.paletteUnlockGoals.Length; i++) {
            // A palette unlocks only when its goal lies between the old total (exclusive) and the
            // new total (inclusive). For example, with a goal of 30, going from 28 to 31 stars
            // unlocks it, but going from 31 to 33 does not. If one win crosses several goals, the
            // highest index wins because the loop keeps overwriting.
            if (totalStarScore >= _theGame.colorManager.paletteUnlockGoals[i] && oldTotalStarScore < _theGame.colorManager.paletteUnlockGoals[i]) {
                _colorUnlockHappeningAt = i;
            }
        }

        // When a palette unlocks, the color unlock page takes over from the win page.
        // DismissColorUnlockPage later returns to the win page.
        if (_colorUnlockHappeningAt != 0) {
            colorUnlockPopUpText.text = _theGame.colorManager.paletteNames[_colorUnlockHappeningAt];
            currentPage = "Color Unlock";
            _colorUnlockPage.paletteNum = _colorUnlockHappeningAt;
            _colorUnlockPage.SetColors();

            _theGame.soundManager.PlayUnlockColorPalette();
        }
        else
            currentPage = "Win Page"; // nothing happened, freedom!

        // Syncing the old total here means the next check only counts stars earned after this one,
        // so the same unlock never fires twice.
        oldTotalStarScore = totalStarScore;
    }
    public void SwitchToJustUnlockedPalette() {
        // The palette switch receives the unlock index plus one, so palette numbers here are
        // offset by one from the goal indices.
        _theGame.ChangeToPalette(_colorUnlockHappeningAt + 1); // done! switch
        DismissColorUnlockPage();
    }
    public void DismissColorUnlockPage() {
        currentPage = "Win Page";
    }
    #endregion

    #region ClearBestScores
    public void ClearBestScores() {
        // Clears keys 1 to 100, matching the score arrays, and then the separate key 999.
        for (int i = 1; i <= scores.Length; i++) {
            PlayerPrefs.SetFloat(bestScorePrefsString + i.ToString(), 0f);
            PlayerPrefs.SetInt(starScorePrefsString + i.ToString(), 0);
        }
        // Clear whatever is 999
        PlayerPrefs.SetFloat(bestScorePrefsString + 999.ToString(), 0f);
        PlayerPrefs.SetInt(starScorePrefsString + 999.ToString(), 0);
        totalStarScore = 0;
        oldTotalStarScore = 0;
        // Totals are zeroed before reloading so no unlock check sees stale star counts.
        UpdateBestScores();
    }
    #endregion

    #region Title page methods
    /// <summary>
    /// Load tutorial texts into array to be used in a minute
    /// </summary>
    private void LoadTutorialText() {
        surroundText1 = GameObject.Find("TutText_Surround1").GetComponent<dogTutorialText>();
        surroundText2 = GameObject.Find("TutText_Surround2").GetComponent<dogTutorialText>();
        dontTouchText = GameObject.Find("TutText_DontTouch").GetComponent<dogTutorialText>();
        tiltMoveText1 = GameObject.Find("TutText_TiltToMove1").GetComponent<dogTutorialText>();
        tiltMoveText2 = GameObject.Find("TutText_TiltToMove2").GetComponent<dogTutorialText>();
        absorbText1 = GameObject.Find("TutText_Absorbing1").GetComponent<dogTutorialText>();
        absorbText2 = GameObject.Find("TutText_Absorbing2").GetComponent<dogTutorialText>();
        keepText1 = GameObject.Find("TutText_Keep1").GetComponent<dogTutorialText>();
        keepText2 = GameObject.Find("TutText_Keep2").GetComponent<dogTutorialText>();
        closerText1 = GameObject.Find("TutText_Closer1").GetComponent<dogTutorialText>();
        closerText2 = GameObject.Find("TutText_Closer2").GetComponent<dogTutorialText>();
        titleText1 = GameObject.Find("Title Text1").GetComponent<dogFlyingText>();
        titleText2 = GameObject.Find("Title Text2").GetComponent<dogFlyingText>();
        titleText3 = GameObject.Find("Title Text3").GetComponent<dogFlyingText>();
        tapToContinueText = GameObject.Find("TapToContinue Text").GetComponent<dogFlyingText>();
        varietyText = GameObject.Find("TutText_Variety").GetComponent<dogTutorialText>();

        // The array has sixteen slots but only twelve texts; the trailing nulls are skipped in
        // ResetTutorialText.
        _tutTexts = new dogTutorialText[16];
        _tutTexts[0] = surroundText1;
        _tutTexts[1] = surroundText2;
        _tutTexts[2] = dontTouchText;
        _tutTexts[3] = tiltMoveText1;
        _tutTexts[4] = tiltMoveText2;
        _tutTexts[5] = absorbText1;
        _tutTexts[6] = absorbText2;
        _tutTexts[7] = keepText1;
        _tutTexts[8] = keepText2;
        _tutTexts[9] = closerText1;
        _tutTexts[10] = closerText2;
        _tutTexts[11] = varietyText;
        _tutTexts[12] = null;
        _tutTexts[13] = null;
        _tutTexts[14] = null;
        _tutTexts[15] = null;

        _stickyTutText1 = GameObject.Find("Sticky Text 1").GetComponent<dogFlyingText>();
        _stickyTutText2 = GameObject.Find("Sticky Text 2").GetComponent<dogFlyingText>();
        loseRestartButton = GameObject.Find("Lose Restart Button").GetComponent<dogFlyingButton>();
        loseMainButton = GameObject.Find("Lose Back to Main Button").GetComponent<dogFlyingButton>();
        loseRestartButton2 = GameObject.Find("Lose Restart Button2").GetComponent<dogFlyingButton>();
        loseMainButton2 = GameObject.Find("Lose Back to Main Button2").GetComponent<dogFlyingButton>();
        loseSkipButton = GameObject.Find("Lose Skip Button").GetComponent<dogFlyingButton>();
        pauseResumeButton = GameObject.Find("Pause Resume Button").GetComponent<dogFlyingButton>();
        pauseMainButton = GameObject.Find("Pause Back to Main Button").GetComponent<dogFlyingButton>();
        pauseResumeButton2 = GameObject.Find("Pause Resume Button2").GetComponent<dogFlyingButton>();
        pauseMainButton2 = GameObject.Find("Pause Back to Main Button2").GetComponent<dogFlyingButton>();
        pauseSkipButton = GameObject.Find("Pause Skip Button").GetComponent<dogFlyingButton>();

        colorUnlockPopUpText = GameObject.Find("Palette Unlock Name Text").GetComponent<Text>();
    }
    public void ResetTutorialText() {
        foreach (dogTutorialText text in _tutTexts) {
            if (text != null) {
                text.ResetText();
            }
        }
        titleText1.on = false;
        titleText1.used = false;
        titleText2.on = false;
        titleText2.used = false;
        titleText3.on = false;
        titleText3.used = false;
        tapToContinueText.on = false;
    }
    #endregion
    #region Controls Page
    private bool _continueButtonPressed = false;
    public void TitlePageButtonPress(bool continuePressed) {
        _continueButtonPressed = continuePressed;
        // The buttons are looked up by name on each press, so these scene object names must stay
        // unique.
        dogFlyingButton continueButton = GameObject.Find("Continue Button").GetComponent<dogFlyingButton>();
        dogFlyingButton levelButton = GameObject.Find("LevelSelect Button").GetComponent<dogFlyingButton>();
        // Both title buttons are disabled while the reset-controls yes/no prompt shows, so it
        // cannot be opened twice.
        continueButton.on = false; continueButton.disableButton = true;
        levelButton.on = false; levelButton.disableButton = true;
        GameObject.Find("ResetControls1 Text").GetComponent<dogFlyingText>().enabled = true;
        Debug.Log("It should be on");
        GameObject.Find("ResetControls2 Text").GetComponent<dogFlyingText>().enabled = true;
        GameObject.Find("Yes Button").GetComponent<dogFlyingButton>().on = true;
        GameObject.Find("No Button").GetComponent<dogFlyingButton>().on = true;
    }
    public void ResetControlsYesNo(bool resetControls) {
        if (resetControls) {
            currentPage = "Start Controls Page";
        }
        else { // if pressing no, go to main
            // Answering no keeps the earlier choice: Continue resumes the saved level, and level
            // select goes to main.
            if (_continueButtonPressed) {
                _theGame.levelManager.ContinueWhereYouLeftOff();
            }
            else
                BackToMain();
        }
    }
    #endregion

    #region Winning Counting Stuff
    private void WinPageCounting() {
        #region Setup stuff

        timerCanvas.enabled = false;

        #region Markers

        scoreStarOutlines[0].enabled = true; // turn on the star outlines if they aren't already
        scoreStarOutlines[1].enabled = true;
        scoreStarOutlines[2].enabled = true;

        // Angles are set only when markers are off, so they are placed once per win page rather
        // than every frame.
        if (!scoreStarMarkers[0].enabled) { // if markers are off, turn them on
            if (_theGame.dailyLevelManager.inDailyLevel) {
                // Each marker's angle is its target time as a fraction of a full circle, negated
                // to turn the other way. For example, a star at 20 s in a 60 s daily gives -120°.
                scoreStarMarkers[0].transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.dailyLevelManager.starRatings[0] / _theGame.dailyLevelManager.totalTime); // the marker should be +=270f, since its parent is rotated 90degrees to the right. But apparently, its parent's parent is rotated about -180degrees, so this needs to be -(22.5 * 3) instead
                scoreStarMarkers[1].transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.dailyLevelManager.starRatings[1] / _theGame.dailyLevelManager.totalTime);
                scoreStarMarkers[2].transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.dailyLevelManager.starRatings[2] / _theGame.dailyLevelManager.totalTime);

                previousBestMarker.transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.previousBest / _theGame.dailyLevelManager.totalTime);
            }
            else {
                scoreStarMarkers[0].transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.levelManager.currentLevel.starScores[0] / _theGame.levelManager.currentLevel.levelStartScore); // the marker should be +=270f, since its parent is rotated 90degrees to the right. But apparently, its parent's parent is rotated about -180degrees, so this needs to be -(22.5 * 3) instead
                scoreStarMarkers[1].transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.levelManager.currentLevel.starScores[1] / _theGame.levelManager.currentLevel.levelStartScore);
                scoreStarMarkers[2].transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.levelManager.currentLevel.starScores[2] / _theGame.levelManager.currentLevel.levelStartScore);

                previousBestMarker.transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.previousBest / _theGame.levelManager.currentLevel.levelStartScore);
            }


            _markerRends = scoreStarMarkers[0].GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = true;
            }
            _markerRends = scoreStarMarkers[1].GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = true;
            }
            _markerRends = scoreStarMarkers[2].GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = true;
            }
            _markerRends = previousBestMarker.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < _markerRends.Length; i++) {
                _markerRends[i].enabled = true;
            }
        }

        // With no previous best, the marker shows this run's ending score instead of sitting at
        // zero.
        if (_theGame.previousBest == 0f) { // then this is the player's first time putting a score on this level
            if (_theGame.dailyLevelManager.inDailyLevel) {
                previousBestMarker.transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.endingScore / _theGame.dailyLevelManager.totalTime);
            }
            else
                previousBestMarker.transform.parent.eulerAngles = Vector3.forward * 360 * -(_theGame.endingScore / _theGame.levelManager.currentLevel.levelStartScore);
        }
        #endregion

        #region WinScore Counting
        if (_winScoreClock < 1f) {
            // The clock rises at 0.4 per second, so the count-up takes 2.5 s. The curve maps the
            // clock onto 0 to the ending score.
            _winScoreClock += Time.deltaTime * 0.4f;
        }
        _winScoreCounter = Mathf.Lerp(0f, _theGame.endingScore, _theGame.theCurves.slowDownToOne.Evaluate(_winScoreClock));

        if (_theGame.dailyLevelManager.inDailyLevel)
            _dailyWinScoreText.text = string.Format("{0:#0.00}", _winScoreCounter);
        else
            _winScoreText.text = string.Format("{0:#0.00}", _winScoreCounter);
        #endregion

        #region LineRenderer setup
        winScoreCircleRend.enabled = true; // Make the circle visible
        _winScoreCircleOutline.enabled = true;
        float score;
        if (_theGame.dailyLevelManager.inDailyLevel) {
            // The circle's arc is the counted time as a share of 360°. For example, 15 s of a 60 s
            // level gives 90°.
            score = 360 * (_winScoreCounter / _theGame.dailyLevelManager.totalTime);
        }
        else
            score = 360 * (_winScoreCounter / _theGame.levelManager.currentLevel.levelStartScore); // angle measured in degrees out of 360			

        dogLineEffects.MakeCircle(winScoreCircleRend, 180, -score, 15f, 9.25f);
        _theGame.soundManager.PlayCircleCounting(_winScoreClock, score);
        #endregion


        #region Previous Best LineRenderer setup
        // The previous-best circle is built once when first shown, not every frame.
        if (!winPreviousBestCircleRend.enabled) {
            winPreviousBestCircleRend.enabled = true;
            if (_theGame.dailyLevelManager.inDailyLevel)
                score = 360 * (_theGame.previousBest / _theGame.dailyLevelManager.totalTime);
            else
                score = 360 * (_theGame.previousBest / _theGame.levelManager.currentLevel.levelStartScore);
            dogLineEffects.MakeCircle(winPreviousBestCircleRend, 2 * 360, -score, 15f, 9.25f);
        }
        #endregion	

        #region Star activation
        // A daily level compares against its own star ratings; other levels use the current
        // level's star scores. Each star's sound plays only on the frame it first turns on.
        if ((_winScoreCounter >= _theGame.levelManager.currentLevel.starScores[0] && !_theGame.dailyLevelManager.inDailyLevel) || (_winScoreCounter >= _theGame.dailyLevelManager.starRatings[0] && _theGame.dailyLevelManager.inDailyLevel)) { // Star 1
            if (!scoreStars[0].enabled) { // making sure it's off
                _theGame.soundManager.PlayStarAward(1);
            }
            scoreStars[0].enabled = true;
        }
        if ((_winScoreCounter >= _theGame.levelManager.currentLevel.starScores[1] && !_theGame.dailyLevelManager.inDailyLevel) || (_winScoreCounter >= _theGame.dailyLevelManager.starRatings[1] && _theGame.dailyLevelManager.inDailyLevel)) { // Star 2
            if (!scoreStars[1].enabled) {
                _theGame.soundManager.PlayStarAward(2);
            }
            scoreStars[1].enabled = true;
        }
        if ((_winScoreCounter >= _theGame.levelManager.currentLevel.starScores[2] && !_theGame.dailyLevelManager.inDailyLevel) || (_winScoreCounter >= _theGame.dailyLevelManager.starRatings[2] && _theGame.dailyLevelManager.inDailyLevel)) { // Star 3
            if (!scoreStars[2].enabled) {
                _theGame.soundManager.PlayStarAward(3);
            }
            scoreStars[2].enabled = true;
        }
        #endregion

        #region Check for need for more stars to keep going
        if (_theGame.levelManager.IsTheNextLevelLocked(_theGame.levelManager.currentLevel.levelNum) && levelBundler.enableStarRequirements) {
            needMoreStarsText.on = true;
            // Stars needed equals the next level's bundle requirement minus the current total. For
            // example, a requirement of 40 with 33 stars shows 7.
            int starsNeeded = levelBundler.numOfStarsToUnlockBundle[levelBundler.WhatBundleAmIIn(_theGame.levelManager.currentLevel.levelNum + 1)] - totalStarScore;
            switch (_theGame.translationManager.language) {
                case dogWhichLanguage.English:
                    needMoreStarsText.theText.text = starsNeeded.ToString() + " more stars are needed\nto continue";
                    break;
                case dogWhichLanguage.French:
                case dogWhichLanguage.German:
                case dogWhichLanguage.Russian:
                case dogWhichLanguage.Spanish:
                default:
                    // The translated sentence carries "00" as the slot for the number.
                    needMoreStarsText.theText.text = _theGame.translationManager.ReturnTranslatedText(dogText.MoreStarsAreNeeded, _theGame.translationManager.language).Replace("00", starsNeeded.ToString());
                    break;
            }
            nextLevelButton.theButton.interactable = false;
        }
        #endregion
        #endregion
    }
    #endregion

    #region Controls Page
    private void ControlsPage() {
        if (currentSettingsPage == "Controls Page" || currentPage == "Start Controls Page") {
            if (currentPage == "Start Controls Page") {
                inMain = false;
            }
        }
    }
    #endregion

    #region Misc Level UI
    /// <summary>
    /// Lose and pause page buttons, sticky tutorial texts and the pause page's back to main text
    /// </summary>
    private void MiscLevelUI() {
        if (_theGame.levelManager.currentLevel != null) {
            if (currentPage == "Lose Page") {
                // The plain restart/main pair shows when the player may not skip: a first try on
                // the furthest level, a locked next level, or any daily. Otherwise the skip set
                // shows.
                if ((((numberOfFailures == 0 && PlayerPrefs.GetInt(playerIsOnLevelPrefsString) <= _theGame.levelManager.currentLevel.levelNum) || _theGame.levelManager.IsTheNextLevelLocked(_theGame.levelManager.currentLevel.levelNum)) && levelBundler.enableStarRequirements) || _theGame.dailyLevelManager.inDailyLevel) {
                    loseRestartButton.waitForPrompt = false;
                    loseMainButton.waitForPrompt = false;
                }
                else { // the player can skip this level
                    loseRestartButton2.waitForPrompt = false;
                    loseMainButton2.waitForPrompt = false;
                    loseSkipButton.waitForPrompt = false;
                    // Offering a skip on the furthest level also advances saved progress by one,
                    // so the next level opens.
                    if (PlayerPrefs.GetInt(playerIsOnLevelPrefsString) == _theGame.levelManager.currentLevel.levelNum) {
                        PlayerPrefs.SetInt(playerIsOnLevelPrefsString, _theGame.levelManager.currentLevel.levelNum + 1);
                    }
                }
            }
            else if (currentPage == "Pause Page") {
                if ((((numberOfFailures == 0 && PlayerPrefs.GetInt(playerIsOnLevelPrefsString) <= _theGame.levelManager.currentLevel.levelNum) || _theGame.levelManager.IsTheNextLevelLocked(_theGame.levelManager.currentLevel.levelNum)) && levelBundler.enableStarRequirements) || _theGame.dailyLevelManager.inDailyLevel) {
                    pauseResumeButton.waitForPrompt = false;
                    pauseMainButton.waitForPrompt = false;
                }
                else { // the player can skip this level
                    pauseResumeButton2.waitForPrompt = false;
                    pauseMainButton2.waitForPrompt = false;
                    pauseSkipButton.waitForPrompt = false;
                }
            }
            else if (_theGame.levelManager.currentLevel.stickyTutorial) {
                if (dogGamePhases.gamePhase == "Level Spawning")
                    ResetLevelUI();

                // The sticky tutorial texts show once, on the first stuck dot, and hide when
                // nothing is stuck or play stops. Level spawning clears their used flags.
                if (!_stickyTutText1.used && _theGame.player.stuckDots.Count > 0) { // first time something sticks to the player
                    _stickyTutText1.on = true;
                    _stickyTutText2.on = true;
                    _stickyTutText1.used = true;
                    _stickyTutText2.used = true;
                }
                else if (_theGame.player.stuckDots.Count == 0 || !_theGame.inGame) {
                    if (_stickyTutText1.on) {
                        _stickyTutText1.on = false;
                        _stickyTutText2.on = false;
                    }
                }
            }
            else if (!_theGame.levelManager.currentLevel.helperTextEnabled) {
                ResetLevelUI();
            }
        }
        else {
            ResetLevelUI();
        }

        // Leaving the win page undoes the win page's extras, so the next level button starts
        // enabled.
        if (currentPage != "Win Page") {
            if (currentUnlockPage != string.Empty)
                currentUnlockPage = string.Empty;
            if (needMoreStarsText.on)
                needMoreStarsText.on = false;
            if (!nextLevelButton.theButton.interactable)
                nextLevelButton.theButton.interactable = true;
        }

        if (_theGame.levelManager.currentLevel != null && _theGame.levelManager.currentLevel.tutorial) {
            switch (_theGame.translationManager.language) {
                case dogWhichLanguage.English:
                    _pauseBackToMainText.text = "Exit Tutorial";
                    break;
                default:
                    _pauseBackToMainText.text = _theGame.translationManager.ReturnTranslatedText(dogText.ExitTutorial, _theGame.translationManager.language);
                    break;
            }
        }
        else if (_theGame.levelManager.currentLevel != null) {
            switch (_theGame.translationManager.language) {
                case dogWhichLanguage.English:
                    _pauseBackToMainText.text = "Main Menu";
                    break;
                default:
                    _pauseBackToMainText.text = _theGame.translationManager.ReturnTranslatedText(dogText.MainMenu, _theGame.translationManager.language);
                    break;
            }
        }
    }
    #endregion

    #region Level Bundle
    private void LevelBundlePage() {
        #region On and Off Level Bundle UI stuff
        if (inMain && currentPage != "Credit Page") {
            _totalStarCountText.on = true;
            _totalStarCountText.theText.text = totalStarScore.ToString();
            _totalStarCountIcon.on = true;
        }
        else {
            _totalStarCountText.on = false;
            _totalStarCountIcon.on = false;
        }
        #endregion

        #region Bundle name stuff
        // currentBundle -1 is the main view and shows the name at index 8.
        if (levelBundler.currentBundle == -1) {
            levelBundleFlyingName.theText.text = levelBundler.bundleNames[8]; // reset to "Everything..." if it's on main
        }
        else {
            levelBundleFlyingName.theText.text = levelBundler.bundleNames[levelBundler.currentBundle];
        }
        #endregion
        #region Bundle score stuff
        // Offsets the lock icon left by half the name's width, scaled into the icon's local space,
        // plus 0.6. This keeps it just left of the text at any name length.
        levelBundler.lockIcon.icon.localPosition = Vector3.left * ((levelBundleFlyingName.theText.rectTransform.rect.width * 0.5f) * (0.25f / levelBundler.lockIcon.transform.localScale.x) + 0.6f); // weird issue with GUI matching pixel perfect sizing
        if (levelBundler.currentBundle != -1) { // if it's not the scores, do this
            // Strictly more stars than required shows the bundle score; exactly the required
            // amount still shows the requirement.
            if (totalStarScore > levelBundler.numOfStarsToUnlockBundle[levelBundler.currentBundle]) {
                levelBundleFlyingScore.theText.text = levelBundler.currentBundleScore.ToString();
            }
            else {
                switch (_theGame.translationManager.language) {
                    case dogWhichLanguage.English:
                        levelBundleFlyingRequiredStars.theText.text = "requires      " + levelBundler.numOfStarsToUnlockBundle[levelBundler.currentBundle].ToString();
                        break;
                    case dogWhichLanguage.French:
                    case dogWhichLanguage.German:
                    case dogWhichLanguage.Russian:
                    case dogWhichLanguage.Spanish:
                    default:
                        levelBundleFlyingRequiredStars.theText.text = _theGame.translationManager.ReturnTranslatedText(dogText.Requires, _theGame.translationManager.language) + "      " + levelBundler.numOfStarsToUnlockBundle[levelBundler.currentBundle].ToString();
                        break;
                }
            }
        }
        #endregion
    }
    private void ResetLevelUI() {
        _stickyTutText1.on = false;
        _stickyTutText2.on = false;
        _stickyTutText1.used = false;
        _stickyTutText2.used = false;

        moreLoseText.on = false;
        moreLoseText.used = false;
        helperText.on = false;
        helperText.used = false;

        loseRestartButton.on = false;
        loseRestartButton.waitForPrompt = true;
        loseMainButton.on = false;
        loseMainButton.waitForPrompt = true;
        loseRestartButton2.on = false;
        loseRestartButton2.waitForPrompt = true;
        loseMainButton2.on = false;
        loseMainButton2.waitForPrompt = true;
        loseSkipButton.on = false;
        loseSkipButton.waitForPrompt = true;

        pauseResumeButton.on = false;
        pauseResumeButton.waitForPrompt = true;
        pauseMainButton.on = false;
        pauseMainButton.waitForPrompt = true;
        pauseResumeButton2.on = false;
        pauseResumeButton2.waitForPrompt = true;
        pauseMainButton2.on = false;
        pauseMainButton2.waitForPrompt = true;
        pauseSkipButton.on = false;
        pauseSkipButton.waitForPrompt = true;
    }
    private void RefreshLevelDots() {
        levelBundler.currentBundleScore = 0;
        foreach (dogLevelDot dot in levelDots) {
            dot.RefreshLevelStatus();
            dot.RefreshBestTimeScore();
        }
    }
    #endregion

    #region White stuff
    private void ManageWhiteOut() {
        if (currentPage == "Pause Page") { // white out should be on
            if (!whiteOutOn) {

                whiteOutOn = true;
            }
            // The pause page uses 0.8 alpha so the level stays partly visible behind it; full-page
            // menus use 1.
            whiteOutAlpha = 0.8f; // otherwise make it transparent instead of white out toned
        }
        else if (currentPage == "Settings" || currentPage == "Stats Page" || currentPage == "Daily Page") { // white out should be on
            if (!whiteOutOn) {
                whiteOutOn = true;
            }
            whiteOutAlpha = 1f;
        }
        else if (currentPage == "off" || currentPage.Contains("Tutorial")) {
            if (whiteOutOn) {
                whiteOutOn = false;
            }
        }
    }

    #region Whiteout stuff <<<<<<--------------------------WHITEOUT STUFF
    private void WhiteOut(bool on) {
        if (on && _whiteClock < 1f) {
            // The whiteout color is rebuilt from palette 0 only when the target alpha changes.
            if (whiteOutDefault.a != whiteOutAlpha) {
                whiteOutDefault = _theGame.colorManager.palette[0] * new Color(1, 1, 1, whiteOutAlpha);
            }
            if (!_whiteOutRend.enabled) {
                _whiteOutRend.enabled = true;
            }
            // At speed 1.5 a full fade takes about 0.67 s. The clock is clamped to 0 to 1 after
            // stepping.
            _whiteClock += _whiteOutSpd * Time.deltaTime;
            _theGame.matList.whiteOut_mat.color = Color.Lerp(whiteOutClear, whiteOutDefault, _theGame.theCurves.basicFadeInOut.Evaluate(_whiteClock));
            if (_whiteClock > 1f)
                _whiteClock = 1f;
        }
        else if (!on && _whiteClock > 0f) {
            _whiteClock -= _whiteOutSpd * Time.deltaTime;
            // The fade-out runs the same curve in reverse, from the default color back to clear.
            float rev = 1f - _whiteClock;
            _theGame.matList.whiteOut_mat.color = Color.Lerp(whiteOutDefault, whiteOutClear, _theGame.theCurves.basicFadeInOut.Evaluate(rev));

            if (_whiteClock < 0f)
                _whiteClock = 0f;
        }
    }
    #endregion
    #endregion

    #region Black...out

    private void BlackOut(bool on) {
        if (_blackClock < 1.0f) {
            // A one-second fade from black to clear. The next call resets the clock and hides the
            // object, ready to be reactivated.
            _blackClock += Time.deltaTime;
            _blackOutRend.material.color = Color.Lerp(Color.black, Color.clear, _theGame.theCurves.basicFadeInOut.Evaluate(_blackClock));
        }
        else {
            _blackClock = 0f;
            _blackOut.gameObject.SetActive(false);
        }
    }

    #endregion
    #endregion
}
