/*
 * Runs a level's life cycle and ties the sibling manager components together. Awake finds scene
 * objects and managers, fits the camera to a 16:9 playfield and places four edge colliders around
 * it; Start signs in to the platform's game service, spawns dot meshes, sizes the vignette layers
 * and applies palette colors. Each Update recomputes the screen bounds and edges, runs
 * ScoreMonitor while inGame, decays redPoints and advances tutorials and daily levels, and
 * LateUpdate eases camera shake back and tints the red vignette. ScoreMonitor ends a level through
 * PlayerWins or PlayerLoses, which stop the player, kill dots, save progress to PlayerPrefs, pick
 * the UI page and set the game phase to "Level Ending". Other scripts share state through the
 * public fields (points, redPoints, inGame, win, lose) and call the public reset, spawn and pause
 * helpers.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;


public class dogGameScript : MonoBehaviour
{
	public Text debugText;
	/// <summary>
	/// Gates the R, U, K and P keyboard shortcuts checked in Update and ScoreMonitor.
	/// </summary>
	public bool enableCheats;
	/// <summary>
	/// Cleared at runtime when Play Games sign-in fails, which also turns off the Android score
	/// reporting in PlayerWins.
	/// </summary>
	public bool android;
	public bool windowsPhone;

	#region Gameobject loading

	[Header("Objects to load")]
	public dogInputManager inputManager;
	public dogUIManager uiManager;
	public dogLevelManager levelManager;
	public dogColorManager colorManager;
	public dogCurvesManager theCurves;
	public dogSoundManager soundManager;
	public dogDailyLevel dailyLevelManager;
	public dogTranslationManager translationManager;
	public dogPlayer player;
	public dogPlayerThresholdTrigger playerThresholdTrig;
	dogPlayerFade _playerFade;
	Renderer _playerPointCircleRend;

	public dogGamePhases gamePhaseManager;

	public Camera cam;
	public Transform camHolder;
	Transform _fakeVignette;

	Transform _redOut;
	Transform _redOut_add;

	BoxCollider2D[] _edges;
	MeshRenderer[] _playerRenders;
	LineRenderer _playerThresholdCircleRend;
	LineRenderer _playerTimerCircleRend;

	/// <summary>
	/// These lists are emptied together by ClearLists, along with the player's stuck dots and the
	/// threshold trigger's collider list.
	/// </summary>
	public List<dogDot> blueDots = new List<dogDot>();
	public Transform dotPlacesParent;

	public List<dogDot> allDots = new List<dogDot>();
	public List<dogDot> seekerDots = new List<dogDot>();

	Renderer _redOutRend;
	Renderer _redOut_addRend;

	public dogMaterialList matList;
	public Color redTint;

	/// <summary>
	/// Filled in Start by SpawnDotMeshDummies with 15 meshes at fixed indices, so the index is what
	/// picks a dot shape.
	/// </summary>
	public MeshFilter[] dotMeshes;
	public dogPrefabList prefabList;
	#endregion
	#region Game stats
	[Header("Game Stats")]
	public bool inGame;
	public bool win;
	public bool lose;
	public bool forceLose;
	public bool gamePaused;

	public float endingScore;
	public int starRating;
	public float previousBest;

	string _cachedCurrentPage;

	/// <summary>
	/// Set at the top of every Update: zero while paused, otherwise Time.deltaTime.
	/// </summary>
	public float myTimeDelta;
	public float timeLimit;

	/// <summary>
	/// Static, so it holds whatever the latest PixelPerUnitMath call computed.
	/// </summary>
	public static float pixelsPerUnit;

	/// <summary>
	/// Half-width and half-height of the 16:9 playfield in world units, recomputed every frame by
	/// PixelPerUnitMath.
	/// </summary>
	public float screenHalfX;
	public float screenHalfY;
	[HideInInspector]
	public float topEdge;

	public float playerSafetyStartBuffer;
	[HideInInspector]
	public float defaultDotRadius;

	public float basicDotThrowBack;

	public float basicDotContactDelay;
	public float stickyDotContactDelay;
	public float stuckThrowAway;
	public float dotVelocityCap;

	public bool itemOnScreen;
	public Vector3 shadowLength;
	public Vector3 lastDotToSwitchFromBlue;

	public float linePathGravity;
	public float circlePathGravity;
	#endregion

	#region Camera stuff

	[Header("Camera stuff")]
	Vector3 _camRestPos = new Vector3(0f, 0f, -10f);
	#endregion
	#region Player stats

	[Header("Player stats")]
	public float playerThreshold;
	[HideInInspector]
	public float playerThresholdDefault;

	[HideInInspector]
	public bool thresholdScalingAcive;
	public float[] playerThresholdMinMax = new float[2];
	public float playerThresholdHealRate;

	public float points;
	public float maxPoints;
	public float maxRedPoints;
	/// <summary>
	/// Drives the red vignette alpha in LateUpdate, where it is also capped at maxRedPoints; Update
	/// decays it.
	/// </summary>
	public float redPoints;
	public float redDecaySpd;
	[HideInInspector]
	public float redDecayAmount;
	/// <summary>
	/// Both flags are cleared at the end of every Update, so whatever sets them must set them again
	/// each frame for them to stay true.
	/// </summary>
	public bool redInteracting;
	public bool blueInteracting;
	public float redDotGreatestMult;
	#endregion
	#region Particle Management

	[Header("Particle Management")]
	public float pointParticleSpawnRate = 75f;
	public int maxNumberOfParticleBursts = 8;
	
	
	public List<Transform> particleList = new List<Transform>();
	#endregion
	#region Tutorial Stuff

	[Header("Tutorial Stuff")]
	public bool readyNextTutorial;
	public int numberOfPointParticles;
	public int numberOfParticleBursts;
	public PhysicsMaterial2D noBounceMaterial;

	#endregion
	public int playerisonlevel;


	#region Industry
	public static bool shadowsOn = true;
	/// <summary>
	/// Screen height divided by the height a 16:9 screen of the same width would have; above 1
	/// means the screen is taller than 16:9.
	/// </summary>
	float aspectRatioFixer;
	#endregion
	#region Misc.


	public float magicNumTest;
	[Header("Platform")]
	public bool iOS = true;
	/// <summary>
	/// Multiplying a color by this keeps its RGB and sets its alpha to zero.
	/// </summary>
	public Color clearAlpha = new Color(1f,1f,1f,0f);
	#endregion
	/// <summary>
	/// The order matters: LoadObjects supplies cam, FixCameraOrtho sets aspectRatioFixer and the
	/// ortho size that PixelPerUnitMath reads, and SetupEdges needs the screenHalf values.
	/// </summary>
	void Awake ()
	{
		LoadObjects();
		FixCameraOrtho();
		PixelPerUnitMath();
		SetupEdges();
		PlayerVisibilityOnOff(false);
		// (.12, -.22) has a length of about .2506, so normalizing and scaling by .25 gives roughly
		// (.120, -.219), and adding forward makes it (.120, -.219, 1).
		shadowLength = new Vector3(.12f, -.22f, 0f).normalized * .25f + Vector3.forward;
	}

	void Start ()
	{
		// Game Center sign-in only happens when the saved flag is 1; if iOS is true without that
		// flag, control still falls through to the Android branch.
		if (iOS && PlayerPrefs.GetInt("Login to GC") == 1)
		{
			uiManager.LoginToGameCenter(true);
		}

		else if (android)
		{
			GooglePlayGames.PlayGamesPlatform.Activate();

			if (PlayerPrefs.GetInt("Login to GPG") == 0)
			{
				// A failed sign-in saves 1 so later launches skip the automatic prompt, and clears
				// android for this session.
				Social.localUser.Authenticate((bool success) =>
				                              { 
					if (!success)
					{
						PlayerPrefs.SetInt("Login to GPG", 1);
						android = false;
					}
				});
			}
		}

		SpawnDotMeshDummies();
		
		_fakeVignette.localPosition = Vector3.forward;
		// Scaled to 2.1 times the playfield, so the vignette overhangs each edge by 5% of the
		// screen size.
		_fakeVignette.localScale = new Vector3(screenHalfX * 2.1f, screenHalfY * 2.1f, 1f);
		// The red overlay and its additive copy sit .1 and .05 units further along z than the
		// vignette, which gives the three layers fixed depths.
		_redOut.position = _fakeVignette.position + Vector3.forward * .1f;
		_redOut_add.position = _fakeVignette.position + Vector3.forward * .05f;

		// Must run after the inspector value is in place; ResetStats restores playerThreshold from
		// this copy.
		playerThresholdDefault = playerThreshold;
		
		SetupColors();
	}

	void Update ()
	{
		playerisonlevel = PlayerPrefs.GetInt (uiManager.playerIsOnLevelPrefsString);

		if (gamePaused)
		{
			myTimeDelta = 0f;
		}
		else
		{
			myTimeDelta = Time.deltaTime;
		}
		
		// Repeated every frame so the playfield bounds and edge colliders follow screen size
		// changes; the camera's ortho size is only fixed once, in Awake.
		PixelPerUnitMath();
		SetupEdges();

		if (inGame)
		{
			ScoreMonitor();
		}
		else if (dailyLevelManager.inDailyLevel && !dailyLevelManager.dailyLevelWin && win)
		{
			// In a daily run that is not finished, the next daily level starts only after the win
			// fade clock reaches 1 and the player has shrunk to exactly zero scale.
			if (_playerFade.clock >= 1f)
			{
				if (player.transform.localScale.x == 0f)
				{
					levelManager.NextDailyLevel();
				}
			}
		}

		//redPoints float management
		if (!redInteracting || uiManager.currentPage != "off")
		{
			// Decay runs while no red contact was flagged last frame or while any UI page is open,
			// and may overshoot a little below zero.
			if (redPoints > 0f)
			{
				// Menus decay twice as fast: with redDecaySpd 10 at a 0.02 s frame, 0.2 is removed
				// in play and 0.4 on a page.
				if (uiManager.currentPage != "off")
				{
					redDecayAmount = redDecaySpd * Time.deltaTime * 2f;
				}
				else
				{
					redDecayAmount = redDecaySpd * Time.deltaTime;
				}
				redPoints -= redDecayAmount;
			}
		}
		// Cleared after the decay check, so contact flagged during one frame only blocks the decay
		// in the next Update.
		redInteracting = false;
		blueInteracting = false;

		if (readyNextTutorial)
		{
			// Level 2 waits for a mouse press or tap before the next tutorial starts; any other
			// level starts it at once.
			if (levelManager.currentLevel.levelNum == 2)
			{
				if (Input.GetMouseButtonDown(0))
				{
					levelManager.StartNextTutorial();
					readyNextTutorial = false;
				}
			}
			else
			{
				levelManager.StartNextTutorial();

				readyNextTutorial = false;
			}
		}

		//cheat stuff

		if (Input.GetKeyDown(KeyCode.R) && enableCheats)
		{
			levelManager.ResetGame();
		}

		if (Input.GetKeyDown(KeyCode.U) && enableCheats)
		{
			levelManager.UnlockGame();
		}

	}

	void LateUpdate()
	{

		//shake recover
		if (camHolder.position != _camRestPos)
		{
			// With a factor of 15 × deltaTime (0.25 at 60 fps) the holder closes a quarter of the
			// gap each frame, then snaps home once within 0.01 units.
			camHolder.position = Vector3.Lerp(camHolder.position, _camRestPos, 15f * Time.deltaTime);
			if ((camHolder.position - _camRestPos).sqrMagnitude < .0001f)
			{
				camHolder.position = _camRestPos;
			}
		}

		if (cam.transform.localPosition != Vector3.zero)
		{
			// The camera's own local offset is eased back to zero the same way, separately from
			// the holder.
			cam.transform.localPosition = Vector3.Lerp(cam.transform.localPosition, Vector3.zero, 15f * Time.deltaTime);

			if (cam.transform.localPosition.sqrMagnitude < .0001f)
			{
				cam.transform.localPosition = Vector3.zero;
			}
		}

		if (redPoints > 0f)
		{
			// Alpha grows linearly to 0.4 at the cap: 30 of 100 red points gives 0.12.
			float vignetteTransparency = (redPoints/maxRedPoints) * 0.4f;

			if (redPoints >= maxRedPoints)
			{
				vignetteTransparency = .4f;
				redPoints = maxRedPoints;
			}
			_redOutRend.material.color = colorManager.palette[4] * new Color(1f,1f,1f,vignetteTransparency);
			// The additive layer uses the same color with its alpha multiplied by 0.6, so 0.12
			// becomes 0.072.
			_redOut_addRend.material.SetColor("_TintColor",(_redOutRend.material.color* new Color(1f,1f,1f,.6f)));
		}
		else if (_redOutRend.material.color.a != 0f)
		{
			// Only runs while the overlay is still visible, so once cleared no color is set on
			// later frames.
			_redOutRend.material.color = clearAlpha;
			_redOut_addRend.material.SetColor("_TintColor", clearAlpha);
		}

		if (numberOfPointParticles > 75)
		{
			pointParticleSpawnRate = 250f;
		}
		else
		{
			pointParticleSpawnRate = 75f;
		}
	}
	#region Basic functions

	/// <summary>
	/// Looks up objects by name with GameObject.Find, which only finds active objects; the managers
	/// must be components on this same GameObject.
	/// </summary>
	void LoadObjects()
	{
		debugText = GameObject.Find("DebugText").GetComponent<Text>();
		player = GameObject.Find("Player").GetComponent<dogPlayer>();
		playerThresholdTrig = player.transform.Find("Player_threshold").GetComponent<dogPlayerThresholdTrigger>();
		_playerRenders = player.transform.GetComponentsInChildren<MeshRenderer>();
		_playerThresholdCircleRend = player.GetComponentInChildren<LineRenderer>();
		_playerTimerCircleRend = GameObject.Find("Player_timerCircle").GetComponent<LineRenderer>();
		_playerFade = player.GetComponent<dogPlayerFade>();
		_playerPointCircleRend = GameObject.Find("Player_pointCircle").GetComponent<Renderer>();

		inputManager = GetComponent<dogInputManager>();
		uiManager = GetComponent<dogUIManager>();
		levelManager = GetComponent<dogLevelManager>();
		theCurves = GetComponent<dogCurvesManager>();
		soundManager = GetComponent<dogSoundManager>();
		gamePhaseManager = GetComponent<dogGamePhases>();
		colorManager = GetComponent<dogColorManager>();
		dailyLevelManager = GetComponent<dogDailyLevel>();
		translationManager = GetComponent<dogTranslationManager>();

		cam = GameObject.Find("MainCam").GetComponent<Camera>();
		camHolder = cam.transform.parent;
		_fakeVignette = GameObject.Find("FakeVignette").transform;
		_redOut = GameObject.Find("RedOut").transform;
		_redOutRend = _redOut.GetComponent<Renderer>();
		_redOut_add = GameObject.Find("RedOut_add").transform;
		_redOut_addRend = _redOut_add.GetComponent<Renderer>();
	}
	/// <summary>
	/// 1024×768: 768 / (1024 / 16 × 9 = 576) ≈ 1.333, so the size grows by a third. 1920×1080 gives
	/// exactly 1, and wider screens give less than 1 and keep the scene size.
	/// </summary>
	void FixCameraOrtho()
	{
	
		topEdge = cam.orthographicSize;
		aspectRatioFixer = Screen.height / ( Screen.width / 16f * 9f);
		if (aspectRatioFixer >= 1)
		{
			cam.orthographicSize = cam.orthographicSize * aspectRatioFixer;
		}
	}

	/// <summary>
	/// With ortho size 5 scaled to 6.667 on 1024×768: pixelsPerUnit = 384 / 6.667 = 57.6,
	/// screenHalfX = 512 / 57.6 ≈ 8.89, screenHalfY = 288 / 57.6 = 5. That is the same 17.8 × 10
	/// box a 1920×1080 screen gets from the else branch.
	/// </summary>
	void PixelPerUnitMath()
	{
		pixelsPerUnit = Screen.height / 2f / cam.orthographicSize;
		if (aspectRatioFixer > 1)
		{
			screenHalfX = (Screen.width / 2f / pixelsPerUnit);
			
			screenHalfY = (Screen.width / 16f * 4.5f)/ pixelsPerUnit;
		}
		else
		{
			screenHalfX = (Screen.height / 9f * 8f) / pixelsPerUnit;
			screenHalfY = Screen.height / 2f / pixelsPerUnit;
		}
	}


	/// <summary>
	/// Each named child of the dummy prefab must exist, or GetComponent is called on a null
	/// Transform; the instance is left in the scene.
	/// </summary>
	void SpawnDotMeshDummies()
	{

		Transform temp = Instantiate(prefabList.dotMeshDummiesPrefab,Vector3.zero,Quaternion.identity) as Transform;
		dotMeshes = new MeshFilter[15];
		dotMeshes[0] = temp.Find("DotMesh_basic_16").GetComponent<MeshFilter>();
		dotMeshes[1] = temp.Find("DotMesh_basic_32").GetComponent<MeshFilter>();
		dotMeshes[2] = temp.Find("DotMesh_basic_64").GetComponent<MeshFilter>();
		dotMeshes[3] = temp.Find("DotMesh_basic_128").GetComponent<MeshFilter>();
		dotMeshes[4] = temp.Find("DotMesh_basic_col").GetComponent<MeshFilter>();
		dotMeshes[5] = temp.Find("DotMesh_glass").GetComponent<MeshFilter>();
		dotMeshes[6] = temp.Find("DotMesh_sticky").GetComponent<MeshFilter>();
		dotMeshes[7] = temp.Find("DotMesh_sticky_col").GetComponent<MeshFilter>();
		dotMeshes[8] = temp.Find("DotMesh_hex").GetComponent<MeshFilter>();
		dotMeshes[9] = temp.Find("DotMesh_hex_col").GetComponent<MeshFilter>();
		dotMeshes[10] = temp.Find("DotMesh_icon_scaleUp").GetComponent<MeshFilter>();
		dotMeshes[11] = temp.Find("DotMesh_icon_scaleDown").GetComponent<MeshFilter>();
		dotMeshes[12] = temp.Find("DotMesh_octagon").GetComponent<MeshFilter>();
		dotMeshes[13] = temp.Find("DotMesh_diamond").GetComponent<MeshFilter>();
		dotMeshes[14] = temp.Find("DotMesh_glassSm").GetComponent<MeshFilter>();

	}

	/// <summary>
	/// Needs at least four BoxCollider2D children, and their order as returned decides which
	/// becomes top, right, bottom and left. Each is 20 units thick and centred 10 units past the
	/// playfield edge, with extra length so the corners overlap.
	/// </summary>
	void SetupEdges()
	{
		_edges = GetComponentsInChildren<BoxCollider2D>();

		_edges[0].transform.position = new Vector3(0f, screenHalfY + 10f, -9.5f);
		_edges[0].transform.localScale = new Vector3((screenHalfX * 2f) + 50f, 20f, 1f);
		
		_edges[1].transform.position = new Vector3(screenHalfX + 10f ,0f , -9.5f);
		_edges[1].transform.localScale = new Vector3( 20f, (screenHalfY * 2f) + 10f ,1f); //screen per pixel math is fineeeee
		
		_edges[2].transform.position = new Vector3(0f, -screenHalfY - 10f , -9.5f);
		_edges[2].transform.localScale = new Vector3((screenHalfX * 2f )+ 50f, 20f, 1f);
		
		_edges[3].transform.position = new Vector3(-screenHalfX - 10f,0f , -9.5f);
		_edges[3].transform.localScale = new Vector3( 20f,   (screenHalfY * 2f )+ 10f,1f); //screen per pixel math is fineeeee
	}
	#endregion

	/// <summary>
	/// Writes palette colors into the shared materials in matList, so every renderer using those
	/// materials changes; ChangeToPalette calls it again after a palette switch.
	/// </summary>
	void SetupColors()
	{
		//dotMats
		matList.blueDot_mat.color = colorManager.palette[2];
		matList.blueDotPart_mat.color = matList.blueDot_mat.color * new Color (1f,1f,1f,.4f);
		matList.blueDotIn_mat.color = colorManager.palette[3];
		
		matList.redDot_mat.color = colorManager.palette[4];
		matList.redDotIn_mat.color = colorManager.palette[5];
		
		matList.greyDot_mat.color = colorManager.palette[6];
		matList.greyDotIn_mat.color = colorManager.palette[7];
		
		//white stuff
		matList.white_mat.color = colorManager.palette[0];
		matList.whiteShadow_mat.color = colorManager.palette[0] * new Color(1,1,1,.5f);
		matList.whiteOut_mat.color = colorManager.palette[0];
		
		//grey whitey combos
		matList.blackish_mat.color = colorManager.palette[8];
		matList.letterbox_mat.color = Color.Lerp(colorManager.palette[8],Color.black,.8f);
		matList.lightRed_mat.color = colorManager.palette[13];
		matList.lightGrey_mat.color = Color.Lerp(colorManager.palette[6],colorManager.palette[0], .5f);
		
		//shadow matss
		matList.shadow_mat.color = colorManager.palette[7] * new Color (1f,1f,1f,.2f);
		float eyeMixValue = .5f;
		matList.eyeBlue_mat.color = Color.Lerp(colorManager.palette[2],colorManager.palette[0], eyeMixValue);
		matList.eyeGrey_mat.color =  Color.Lerp(colorManager.palette[6],colorManager.palette[0], eyeMixValue);
		matList.eyeRed_mat.color = Color.Lerp(colorManager.palette[4],colorManager.palette[0], eyeMixValue);
		
		//more goodies
		matList.purple_mat.color = Color.Lerp(colorManager.palette[2], colorManager.palette[4], .5f);
		matList.safeZone_mat.color = colorManager.palette[6] * new Color(1f,1f,1f,.4f);
		// A lerp with t = 1 returns palette[7] exactly.
		matList.buttonInGame_mat.color = Color.Lerp(colorManager.palette[0],colorManager.palette[7],1f);
		matList.timerNumbers_mat.color = colorManager.palette[12] * new Color(1f,1f,1f,.15f);

		// Multiplying by clearAlpha leaves this material fully transparent.
		matList.sixPointStar_mat.color = colorManager.palette[1] * clearAlpha;
		
		
		//empty circle
		_playerPointCircleRend.material.color = colorManager.palette[2] * new Color(1f,1f,1f,.2f);


		//background
		cam.backgroundColor = colorManager.palette[0];
		redTint = Color.Lerp(colorManager.palette[4], Color.white, .3f);

		//win and lose screen trans overlay  fade
		uiManager.whiteOutDefault = colorManager.palette[0];
		uiManager.whiteOutClear = uiManager.whiteOutDefault * clearAlpha;
		// While the color unlock page is up, the white-out material is kept transparent instead of
		// the opaque color set above.
		if (uiManager.currentPage == "Color Unlock")
		{
			matList.whiteOut_mat.color = colorManager.palette[0] * clearAlpha;
		}

		matList.gearButton_mat.color = colorManager.palette[6];
		// The settings gear stores a 20%-alpha version of the grey for its faded state.
		GameObject.Find("SettingsButton").GetComponent<dogSettingsGear>().fadedColor = colorManager.palette[6] * new Color(1f,1f,1f,.2f);

		GameObject.Find("PaletteItem_playerCircle").GetComponent<LineRenderer>().SetColors(colorManager.palette[10], colorManager.palette[10]);
		GameObject.Find("Button Style").GetComponent<Image>().color = colorManager.palette[14];
		//grey person stuffs

		for (int i = 0; i < uiManager.greyPeopleParts.Length; i ++)
		{
			// These three loops copy the finished material colors into the UI figures' default
			// colors, so they pick up the new palette too.
			uiManager.greyPeopleParts[i].defaultColor = matList.greyDot_mat.color;
		}

		for (int i = 0; i < uiManager.armsOfPeople.Length; i ++)
		{
			uiManager.armsOfPeople[i].defaultColor = matList.greyDotIn_mat.color;
		}

		for (int i = 0; i < uiManager.peopleDevices.Length; i ++)
		{
			uiManager.peopleDevices[i].defaultColor = matList.blackish_mat.color;
		}
	}
	#region Win/Lose situations

	/// <summary>
	/// Called every frame while inGame. The win check runs first, then the lose check.
	/// </summary>
	void ScoreMonitor()
	{
		// Ceil lets points that are only slightly short count: 99.2 against a maximum of 100
		// rounds up to 100 and wins. Because && binds tighter than ||, K only works with cheats
		// enabled.
		if (Mathf.Ceil(points) >= maxPoints || Input.GetKeyDown(KeyCode.K) && enableCheats)
		{
			//player thresh stuff
			points = maxPoints;
			PlayerWins();
		}

		if (Input.GetKeyDown(KeyCode.P) && enableCheats)
		{
			points = maxPoints;
			// Leaving 2 on the countdown keeps the lose check below from firing.
			levelManager.currentLevel.countDown = 2f;
			PlayerWins();
		}

		// Relies on the level's countdown landing on exactly 0; forceLose ends the level with no
		// out-of-time message.
		if (levelManager.currentLevel.countDown == 0f || forceLose)
		{
			PlayerLoses();
		}
		else
		{
			redDecayAmount = 0f;
		}

		// Clears any small overshoot below zero from the decay in Update.
		if (redPoints < 0f)
		{
			redPoints = 0f;
		}
	}
	#endregion
	#region WIN
	/// <summary>
	/// Always stops the player and dots first. A daily run that is not finished only counts the
	/// stage; everything else saves progress, reports scores and picks the win page.
	/// </summary>
	void PlayerWins ()
	{

		player.FixPointCircleForEndScoring(true);

		PlayerEnableDisable(false,false);

		levelManager.currentLevel.KillAllDots();
		_playerFade.startWin = true;

		player.thresholdGrowing = false;
		player.thresholdShrinking =false;


		//dopamine levels go up

		if (dailyLevelManager.inDailyLevel && dailyLevelManager.dailyLevelNum == 5)
		{
			// Finishing daily stage 5 marks the whole daily run as won, so it takes the normal win
			// path below.
			dailyLevelManager.dailyLevelWin = true;
		}
		//part before daily level

		if (dailyLevelManager.inDailyLevel && !dailyLevelManager.dailyLevelWin)
		{	
			// The win guard keeps the stage counter from advancing more than once for the same
			// win.
			if (!win)
			{
				win = true;
				dailyLevelManager.dailyLevelNum ++;
				soundManager.PlayThresholdFilled();
			}
		}
		//normal level stuff, the no mater what section
		else
		{
			// Gives screen sleep back to the system setting now that play has stopped.
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			// Fills three level labels; English uses a fixed string, other languages use the
			// translated prefix.
			for (int i = 0; i < 3; i++)
			{
				switch (translationManager.language)
				{
				case dogWhichLanguage.English:
					uiManager.testerLevelNumTexts[i].text = "Level " + levelManager.currentLevel.levelNum.ToString();
					break;
				default: //other wise is english
					uiManager.testerLevelNumTexts[i].text = translationManager.ReturnTranslatedText(dogText.Level , translationManager.language) + levelManager.currentLevel.levelNum.ToString();
					break;
				}
			}

			//only standard levels (not tutorial, not daily
			if (!levelManager.currentLevel.tutorial)
			{
				if (!dailyLevelManager.inDailyLevel)
				{
					// The saved level only ever rises: it becomes the current level plus one,
					// never lower.
					if (PlayerPrefs.GetInt(uiManager.playerIsOnLevelPrefsString) < levelManager.currentLevel.levelNum + 1)
					{
						PlayerPrefs.SetInt(uiManager.playerIsOnLevelPrefsString, levelManager.currentLevel.levelNum + 1);
					}

					//store smallest time
					endingScore = Mathf.Round(levelManager.currentLevel.countDown * 100) /100;
					
					// endingScore is the remaining countdown rounded to hundredths (4.567 → 456.7
					// → 457 → 4.57). The value saved here is the unrounded countdown.
					if (endingScore < PlayerPrefs.GetFloat(uiManager.lowestScorePrefsString))
					{
						PlayerPrefs.SetFloat(uiManager.lowestScorePrefsString, levelManager.currentLevel.countDown);
					}
				}
				else
				{
					// For daily levels the score is the daily total time minus the current time,
					// rounded the same way.
					endingScore = Mathf.Round((dailyLevelManager.totalTime - dailyLevelManager.currentTime) * 100) /100;
				}

				//real quick we use our lowest score to report to the leaderboards
				if (iOS)
				{
					// Seconds become thousandths for the leaderboard, so 4.57 is reported as 4570.
					long tempScore = (long)(PlayerPrefs.GetFloat(uiManager.lowestScorePrefsString) * 1000);
					uiManager.ReportScoreIOS(tempScore, "lowest_score_leaderboard");

					if (PlayerPrefs.GetFloat(uiManager.lowestScorePrefsString) < .5f)
					{
						uiManager.ReportCheevoIOS("low_score_cheevo", 100);
					}
				}
				else if (android)
				{
					long tempScore = (long)(PlayerPrefs.GetFloat(uiManager.lowestScorePrefsString) * 1000);
					uiManager.ReportScoreAndroid(tempScore, uiManager.lowestLeaderAndroid, "lowest leaderboard");
					if (PlayerPrefs.GetFloat(uiManager.lowestScorePrefsString) < .5f)
					{
						uiManager.ReportCheevoAndroid(uiManager.lowBallCheevoAndroid, 100);
					}
				}


				if (!dailyLevelManager.inDailyLevel)
				{
					//star stuff
					if (endingScore < levelManager.currentLevel.starScores[0])
					{
						// Thresholds are checked in ascending order: with starScores {1, 3, 5} an
						// endingScore of 4 earns 2 stars, and anything under 1 earns 0.
						starRating = 0;
					}
					else if (endingScore < levelManager.currentLevel.starScores[1])
					{
						starRating = 1;
					}
					else if (endingScore < levelManager.currentLevel.starScores[2])
					{
						starRating = 2;
					}
					else
					{
						starRating = 3;
					}

					// Only a better rating than the saved one counts: going from 1 to 3 stars adds
					// 2 to totalStarScore and then runs the unlock check. Otherwise the plain win
					// page is shown.
					if (PlayerPrefs.GetInt(levelManager.currentLevel.starPrefsRef) < starRating)
					{	//This is all for the UI. it's just a counter to let unlocks know when to happen.
						uiManager.totalStarScore += (starRating - PlayerPrefs.GetInt(levelManager.currentLevel.starPrefsRef));

						PlayerPrefs.SetInt(levelManager.currentLevel.starPrefsRef, starRating);
						uiManager.CheckForUnlocks ();
					}
					else
					{
						//sets it to winPage to display normal "win" message
						uiManager.currentPage = "Win Page";
					}

					// Read before any save, so the win page can compare against the old best.
					previousBest = PlayerPrefs.GetFloat(levelManager.currentLevel.playerPrefsRef);
					if (PlayerPrefs.GetFloat(levelManager.currentLevel.playerPrefsRef) < endingScore || //our last saved score is smaller than our current score
					    PlayerPrefs.GetFloat(levelManager.currentLevel.playerPrefsRef) == 0f)//our it's just 0`s because the save was never done (0 is the default)
					{
						PlayerPrefs.SetFloat(levelManager.currentLevel.playerPrefsRef, endingScore);
						// On a first clear the old value was 0, so previousBest takes the score
						// just saved.
						if (previousBest == 0f)
						{
							previousBest = PlayerPrefs.GetFloat(levelManager.currentLevel.playerPrefsRef);
						}
						uiManager.winPageBestTimeText.enabled = true;

						Debug.Log("Bestie is turning on");
					}
					else
					{
						uiManager.winPageBestTimeText.enabled = false;
					}

					//only if next level isnt already unlocked
					if (!levelManager.IsTheNextLevelLocked(levelManager.currentLevel.levelNum))
					{
						// The left-off level advances only when IsTheNextLevelLocked returns false
						// for the current level.
						PlayerPrefs.SetInt(uiManager.playerLeftOffAtPrefsString, levelManager.currentLevel.levelNum + 1);
					}
				}

				//daily level stuff. You know the score.
				else // save the daily level Stuff
				{
					// The daily best follows the same rule as normal levels: higher remaining time
					// wins, and 0 means nothing saved yet.
					uiManager.currentPage = "Daily Win Page";
					previousBest = PlayerPrefs.GetFloat(dailyLevelManager.dailyPrefsRef);
					if (PlayerPrefs.GetFloat(dailyLevelManager.dailyPrefsRef) < endingScore || //our last saved score is smaller than our current score
					    PlayerPrefs.GetFloat(dailyLevelManager.dailyPrefsRef) == 0f)//our it's just 0`s because the save was never done (0 is the default)
					{
						Debug.Log(endingScore);
						Debug.Log(PlayerPrefs.GetFloat(dailyLevelManager.dailyPrefsRef));
						Debug.Log(previousBest);
						PlayerPrefs.SetFloat(dailyLevelManager.dailyPrefsRef, endingScore);
						if (previousBest == 0f)
						{
							previousBest = PlayerPrefs.GetFloat(dailyLevelManager.dailyPrefsRef);
						}
						//turn on the new best sticker
						uiManager.dailyWinPageBestTimeText.enabled = true;
						long tempScore = 0;
						if (iOS)
						{
							// Daily scores go up in hundredths, so 4.57 is reported as 457.
							tempScore = (long)(endingScore * 100);
							uiManager.ReportScoreIOS(tempScore, "the_daily");
						}
						else if (android)
						{
							tempScore = (long)(endingScore * 100);
							uiManager.ReportScoreAndroid(tempScore, uiManager.dailyLeaderAndroid, "daily Leaderboard");
						}
					}
					else
					{
						uiManager.dailyWinPageBestTimeText.enabled = false;
					}

					//buncha stuff for the proper title
					switch (translationManager.language)
					{
					case dogWhichLanguage.English:
						uiManager.dailyWinLevelTitleText.text = "The Daily";
						break;
					default:
						uiManager.dailyWinLevelTitleText.text = translationManager.ReturnTranslatedText(dogText.TheDaily , translationManager.language);
						break;
					}
				}
			}
			// The win flag makes sure the fill sound plays once; it is skipped for tutorial level
			// 4 and while the color unlock page is up.
			if (!win)
			{
				win = true;


				//tutorial level 4 makes no sound
				if (levelManager.currentLevel.tutorial && levelManager.currentLevel.levelNum == 4)
				{
					//do nothing because it's the second tutorial
				}
				else// dont make the sound if u just won from unlocking colors
				{
					if (uiManager.currentPage != "Color Unlock")
					{
						soundManager.PlayThresholdFilled();
					}
				}
			}

			// Best-score UI is refreshed only for non-daily wins.
			if (!dailyLevelManager.inDailyLevel)
			{
				uiManager.UpdateBestScores();
			}
		}
		// Set on both win and lose so other components can tell the level is over.
		dogGamePhases.gamePhase = "Level Ending";
		
	}
	#endregion
	#region LOSE
	/// <summary>
	/// Mirrors PlayerWins for a loss: stops the player and dots, stops the warning sound, restores
	/// screen sleep and picks the lose page for normal or tutorial levels.
	/// </summary>
	void PlayerLoses ()
	{
		player.FixPointCircleForEndScoring(false);
		
		PlayerEnableDisable(false,false);
		lose = true;
		_playerFade.startLose = true;
		//fade player away
		
		levelManager.currentLevel.KillAllDots();
		
		//dopamine levels go down
		
		soundManager.PlayOutOfTime(false);
		soundManager.outOfTimeWarningSound.Stop();
		
		//stop threshold stuff
		player.thresholdGrowing = false;
		player.thresholdShrinking =false;
		
		
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
		
		//which page to load
		if (!levelManager.currentLevel.tutorial)
		{
			uiManager.currentPage = "Lose Page";
		}
		else
		{
			uiManager.currentPage = "Tut Lose Page";
		}

		//writes it on the lose page
		if (!forceLose)
		{
			// Shown only for a timeout; a forced loss leaves this text as it was.
			uiManager.moreLoseText.enabled = true;

			// The Text component is fetched once, the first time this runs.
			if (uiManager.moreLoseText.theText == null)
			{
				uiManager.moreLoseText.theText = uiManager.moreLoseText.GetComponent<Text>();
			}

			switch (translationManager.language)
			{
			case dogWhichLanguage.English:
				uiManager.moreLoseText.theText.text = "you are out of time";
				break;
			default:
				uiManager.moreLoseText.theText.text = translationManager.ReturnTranslatedText(dogText.YouAreOutOfTime, translationManager.language);
				break;
			}
		}
		dogGamePhases.gamePhase = "Level Ending";
	}
	#endregion
	/// <summary>
	/// Clears the score and red state and the win and lose flags, resets the fade, and collapses
	/// both point circles to zero scale for a new level.
	/// </summary>
	public void ResetStats()
	{
		maxPoints = 0f;
		points = 0f;
		redPoints = 0f;
		win = false;
		lose = false;
		forceLose = false;
		
		_playerFade.startLose = false;
		_playerFade.startWin = false;
		
		_playerFade.ResetFade();
		
		player.pointCircle.localScale = Vector3.zero;
		player.pointCircleRed.localScale = Vector3.zero;
		
		playerThreshold = playerThresholdDefault;

	}

	public void ResetPlayerPosition()
	{
		player.transform.position = Vector3.zero;
	}

	/// <summary>
	/// Clearing the accelerometer values keeps old tilt from carrying into the next enable. freeze
	/// also zeroes the rigidbody's velocity and spin.
	/// </summary>
	public void PlayerEnableDisable(bool enable, bool freeze)
	{
		player.enabled = enable;
		inputManager.enabled = enable;
		//enable input manager
		
		inputManager.lastAccel = Vector3.zero;
		inputManager.accelInput = Vector3.zero;
		
		if (freeze)
		{
			player.rigidBod2D.velocity = Vector2.zero;
			player.rigidBod2D.angularVelocity = 0f;
		}
		
		// Setting inGame here makes ScoreMonitor run only while the player is enabled.
		inGame = enable;
	}

	public void PlayerSpawn(Vector3 spawnPos, float curveClock)
	{
		//enable player stuff for start of level
		player.transform.position = spawnPos;
		// Scale comes from the playerScaleIn curve at curveClock, so repeated calls with a growing
		// clock animate the player in.
		player.transform.localScale = Vector3.one * theCurves.playerScaleIn.Evaluate(curveClock);
		player.transform.rotation = Quaternion.identity;
		player.timerCircle.ResetCircle();

	}

	public void ClearLists()
	{
		blueDots.Clear();
		player.stuckDots.Clear();
		allDots.Clear();
		seekerDots.Clear();
		playerThresholdTrig.col2ds.Clear();
	}

	/// <summary>
	/// Hides or shows every mesh on the player plus the threshold and timer circles; Awake hides
	/// them until a level shows the player.
	/// </summary>
	public void PlayerVisibilityOnOff(bool visible)
	{
		foreach(MeshRenderer item in _playerRenders)
		{
			item.enabled = visible;
		}
		_playerThresholdCircleRend.enabled = visible;
		_playerTimerCircleRend.enabled = visible;
	}

	/// <summary>
	/// A toggle: the first call pauses and the next resumes, and Update then sets myTimeDelta to
	/// zero while paused.
	/// </summary>
	public void PauseGame()
	{
		gamePaused = !gamePaused;
		
		player.enabled = !gamePaused;
		
		inputManager.enabled = !gamePaused;
		if (gamePaused)
		{
			inputManager.lastAccel = Vector3.zero;
			inputManager.accelInput = Vector3.zero;
			inputManager.cachedThrowingDir = inputManager.throwingDir;
			player.rigidBod2D.velocity = Vector2.zero;
			player.rigidBod2D.angularVelocity = 0f;
			
			// The current page and throwing direction are saved so the resume branch can restore
			// them exactly.
			_cachedCurrentPage = uiManager.currentPage;
			uiManager.currentPage = "Pause Page";
		}
		else
		{
			inputManager.throwingDir = inputManager.cachedThrowingDir;
			uiManager.currentPage = _cachedCurrentPage;
		}
	}

	/// <summary>
	/// SetupColors must run after SwitchToPalette so it reads the new palette; the two win page
	/// circles are recolored here because SetupColors does not touch them.
	/// </summary>
	public void ChangeToPalette(int n)
	{
		colorManager.SwitchToPalette(n);
		SetupColors();
		uiManager.winScoreCircleRend.SetColors(colorManager.palette[2], colorManager.palette[2]);
		uiManager.winPreviousBestCircleRend.SetColors(colorManager.palette[3], colorManager.palette[3]);
	}
}
