// Stands in for the Unity player: the MainLev scene built in code, with the values the Inspector held; art and sound are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Player.Build;

namespace Player
{
	/// <summary>
	/// Builds the MainLev scene in code. Build first sets the execution order and the layer rules,
	/// then makes TheGame with its manager components and fills their settings, sounds, materials,
	/// prefabs and level layouts. After that it builds the player, the world objects, the tappable
	/// menu buttons, the win page's world parts and, last, the UI pages. Later steps read the
	/// static fields _game, _ui, _levels and _mats that earlier steps set, and one page finds an
	/// object from World by name, so the order of the calls in Build matters. Each page button gets
	/// an Action into the game's managers, and Host's click command invokes that Action.
	/// </summary>
	internal static class MainLev
	{
		/// <summary>
		/// Layers given to objects here and used in the collision pairs below: 5 for tappable and
		/// finger objects, 8 for walls, 10 for the player.
		/// </summary>
		const int UiLayer = 5, WallLayer = 8, PlayerLayer = 10;
		/// <summary>
		/// Set anew on every Build, so they always point at the latest scene's objects and fonts.
		/// </summary>
		static Font _body, _title;
		static dogGameScript _game;
		static dogUIManager _ui;
		static dogLevelManager _levels;
		static dogMaterialList _mats;

		internal static void Build(Host host)
		{
			// Runs before any script component is added, so the order and the ignored layer pairs
			// are in place for everything built after.
			ProjectSettings();
			_body = new Font { name = "VarelaRound-Regular" };
			_title = new Font { name = "CaviarDreams" };

			// The camera sits at world z -10 through its holder; with orthographic size 15 it
			// shows 30 units of height.
			var holder = Obj("MainCam Holder", null, 0f, 0f, -10f);
			var cam = Obj("MainCam", holder.transform).Add<Camera>();
			cam.orthographicSize = 15f;

			var theGame = Obj("TheGame");
			_game = theGame.Add<dogGameScript>();
			_ui = theGame.Add<dogUIManager>();
			var input = theGame.Add<dogInputManager>();
			_levels = theGame.Add<dogLevelManager>();
			var curves = theGame.Add<dogCurvesManager>();
			var sounds = theGame.Add<dogSoundManager>();
			theGame.Add<dogGamePhases>().levelBeginPauseLength = 1.5f;
			var colors = theGame.Add<dogColorManager>();
			theGame.Add<dogDailyLevel>();
			var translation = theGame.Add<dogTranslationManager>();
			theGame.Add<dogTranslations>();
			// Four children of TheGame, each with a default 1 by 1 box collider at its local
			// origin.
			foreach (var edge in new[] { "Edge Top", "Edge Right", "Edge Bottom", "Edge Left" }) Obj(edge, theGame.transform).Box();

			// Fills the settings first; the sounds, materials and layouts come next.
			GameSettings(host.options, input, curves, colors, translation);
			Sounds(sounds, Obj("Sounds", theGame.transform));
			// _mats is stored here, and every later step that uses a material reads it.
			_game.matList = _mats = Materials();
			_game.prefabList = Prefabs.List(_mats, _body);
			_game.noBounceMaterial = new PhysicsMaterial2D { name = "NoBounce", bounciness = 0f };
			_ui.penaltyTextPrefab = Prefabs.PenaltyText(_body);
			_ui.blurryNumPositions = new Vector2[11];
			// Eleven points along x from 0 to 1: i = 3 gives (0.3, 0).
			for (int i = 0; i < 11; i++) _ui.blurryNumPositions[i] = new Vector2(i * 0.1f, 0f);
			// Layouts must exist before LevelPrefabs, which reads levelPrefabList.levelBasicBlue
			// for the test levels.
			_levels.levelPrefabList = Levels.Layouts(_mats);
			Levels.LevelPrefabs(_levels, _mats);

			Player();
			// World runs before Pages because the controls page looks up "AccelInput Dummy Parent"
			// by name.
			World();
			MenuButtons();
			WinPageWorld();
			Pages();
		}

		// Unity's Script Execution Order, as the project set it: the scripts that others read in their Start go first
		static void ProjectSettings()
		{
			// A lower number runs earlier, so dogDailyLevel and dogLevelBundle act before
			// dogTranslationManager at -5.
			Engine.executionOrder[typeof(dogDailyLevel)] = -50;
			Engine.executionOrder[typeof(dogLevelBundle)] = -50;
			Engine.executionOrder[typeof(dogFlyingText)] = -40;
			Engine.executionOrder[typeof(dogFlyingButton)] = -40;
			Engine.executionOrder[typeof(dogBundleIcon)] = -40;
			Engine.executionOrder[typeof(dogUIManager)] = -30;
			Engine.executionOrder[typeof(dogGameScript)] = -20;
			Engine.executionOrder[typeof(dogUIText)] = -10;
			Engine.executionOrder[typeof(dogTranslationManager)] = -5;
			// the Layer Collision Matrix: walls, blocks and a mobile wall's line (which reaches into both of its blocks) pass
			// through one another; stuck dots (12) and their stuck colliders pass through the player; dots on a path (20) touch no body
			foreach (var pair in new[] { (WallLayer, WallLayer), (PlayerLayer, 12), (12, 12), (9, 20), (PlayerLayer, 20), (12, 20), (20, 20) })
				Physics2D.ignoredLayers.Add(pair);
		}

		static void GameSettings(Options options, dogInputManager input, dogCurvesManager curves, dogColorManager colors, dogTranslationManager translation)
		{
			_game.android = options.android;
			// Exactly one platform flag is ever set: Android when the option is on, iOS otherwise.
			_game.iOS = !options.android;
			_game.enableCheats = options.cheats;
			_game.timeLimit = 60f;
			_game.playerSafetyStartBuffer = 6f;
			_game.basicDotThrowBack = 15f;
			_game.basicDotContactDelay = 0.5f;
			_game.stickyDotContactDelay = 1f;
			_game.stuckThrowAway = 10f;
			_game.dotVelocityCap = 20f;
			_game.linePathGravity = 300f;
			_game.circlePathGravity = 300f;
			_game.playerThreshold = 5f;
			// The threshold starts at 5 inside its range of 2.5 to 9.
			_game.playerThresholdMinMax = new[] { 2.5f, 9f };
			_game.playerThresholdHealRate = 1f;
			_game.maxRedPoints = 2000f;
			_game.redDecaySpd = 1000f;

			input.shakeThreshold = 1f;
			input.touchShakeThreshold = 1f;
			input.shakeMonitorDecaySpd = 5f;
			input.touchShakeMonitorDecaySpd = 5f;
			input.touchEase = 10f;
			input.throwingDrag = 5f;

			// A three-key curve rises from 0 to 1 at 0.5 and falls back to 0 at 1; a two-key curve
			// rises from 0 to 1 or, written the other way, falls from 1 to 0.
			curves.dotBounceCurve = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.basicFadeInOut = Curve(0f, 0f, 1f, 1f);
			curves.playerScaleOut = Curve(0f, 1f, 1f, 0f);
			curves.playerScaleIn = Curve(0f, 0f, 1f, 1f);
			curves.textSlideIn = Curve(0f, 1f, 1f, 0f);
			curves.dotSpdUp = Curve(0f, 0f, 1f, 1f);
			curves.hill = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.particleScale = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.dotBorderBounce = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.shinkerBounce = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.rubberBand = Curve(0f, 0f, 1f, 1f);
			curves.sineWave = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.bombExplode = Curve(0f, 0f, 1f, 1f);
			curves.iconFlareUp = Curve(0f, 0f, 0.5f, 1f, 1f, 0f);
			curves.slowDownToOne = Curve(0f, 0f, 1f, 1f);
			curves.slowDownToOneSlower = Curve(0f, 0f, 1f, 1f);
			curves.starScaleIn = Curve(0f, 0f, 1f, 1f);
			curves.circleCounterVolume = Curve(0f, 0f, 1f, 1f);

			// Palettes are numbered 1 to 9 in this order; the number picks the tint and the
			// special cases in Palette.
			colors.retroChem2Colors = Palette(1);
			colors.zyngaColors = Palette(2);
			colors.cgaColors = Palette(3);
			colors.greenAndBrownColors = Palette(4);
			colors.emoKidColors = Palette(5);
			colors.greenGlowColors = Palette(6);
			colors.architectColors = Palette(7);
			colors.petri = Palette(8);
			colors.nightTimeColors = Palette(9);

			// The Latin fonts are the same objects the page texts use; the other four are new
			// fonts that carry only a name.
			translation.latinFontBody = _body;
			translation.latinFontTitle = _title;
			translation.asianFontBody = new Font { name = "Asian Body" };
			translation.asianFontTitle = new Font { name = "Asian Title" };
			translation.russianFontBody = new Font { name = "Russian Body" };
			translation.russianFontTitle = new Font { name = "Russian Title" };
		}

		// 18 colours a palette, by role: 0 background, 1 text, 2-3 blue, 4-5 red, 6-7 grey, 8 blackish, 10 lines,
		// 12 timer (white on dark palettes), 13 light red, 14 buttons, 15-17 trails; each palette tints them its own way
		static readonly float[,] BaseColors = {
			{ .95f, .95f, .92f }, { .2f, .2f, .25f }, { .2f, .5f, .9f }, { .1f, .3f, .7f }, { .9f, .3f, .3f }, { .7f, .15f, .15f },
			{ .6f, .6f, .6f }, { .45f, .45f, .45f }, { .15f, .15f, .18f }, { .8f, .8f, .75f }, { .3f, .3f, .35f }, { .5f, .7f, .5f },
			{ .1f, .1f, .1f }, { 1f, .6f, .6f }, { .85f, .85f, .8f }, { .5f, .7f, 1f }, { 1f, .6f, .5f }, { .75f, .75f, .75f } };
		/// <summary>
		/// Row n - 1 is the colour palette n leans toward; palette 1 never reads its row because it
		/// keeps the base colours.
		/// </summary>
		static readonly float[,] Tints = { { 0f, 0f, 0f }, { 1f, .6f, .1f }, { 0f, .9f, .9f }, { .4f, .3f, .1f }, { .5f, 0f, .6f },
			{ .2f, 1f, .3f }, { .4f, .45f, .55f }, { 1f, .5f, .7f }, { .05f, .05f, .15f } };

		/// <summary>
		/// Builds all 18 roles for palette n from BaseColors and that palette's tint.
		/// </summary>
		static Color[] Palette(int n)
		{
			var palette = new Color[18];
			for (int i = 0; i < 18; i++)
			{
				// Palette 9 swaps roles 0 and 8: its background reads the blackish base colour and
				// its blackish reads the background one.
				int role = n == 9 && (i == 0 || i == 8) ? 8 - i : i;
				var c = new Color(BaseColors[role, 0], BaseColors[role, 1], BaseColors[role, 2]);
				// Every palette but 1 moves each colour 30% toward its tint; palette 2's
				// background (.95, .95, .92) toward (1, .6, .1) gives about (.965, .845, .674).
				palette[i] = n == 1 ? c : Color.Lerp(c, new Color(Tints[n - 1, 0], Tints[n - 1, 1], Tints[n - 1, 2]), 0.3f);
			}
			// Palette 9's timer colour is pure white instead of a tinted one.
			if (n == 9) palette[12] = Color.white;
			return palette;
		}

		static void Sounds(dogSoundManager s, GameObject on)
		{
			// Each sound gets its own AudioSource on the Sounds object, with a clip of the given
			// length in seconds.
			s.musicSound = Sound(on, "music", 120f);
			s.buttonPressSound = Sound(on, "button press", 0.2f);
			s.buttonBackSound = Sound(on, "button back", 0.2f);
			s.gearOpenSound = Sound(on, "gear open", 0.4f);
			s.gearCloseSound = Sound(on, "gear close", 0.4f);
			s.uiLevelDotCircleFillSound = Sound(on, "level dot circle fill", 1f);
			s.uiLevelDotsOpenSound = Sound(on, "level dots open", 0.5f);
			s.uiLevelDotLockedSound = Sound(on, "level dot locked", 0.3f);
			s.unlockLevelBundleSound = Sound(on, "unlock level bundle", 1f);
			s.unlockColorPaletteSound = Sound(on, "unlock color palette", 1f);
			s.circleCountingSound = Sound(on, "circle counting", 2f);
			// Three star sounds, one for each star awarded.
			s.starAwardSounds = new[] { Sound(on, "star award 1", 0.5f), Sound(on, "star award 2", 0.5f), Sound(on, "star award 3", 0.5f) };
			s.outOfTimeWarningSound = Sound(on, "out of time warning", 1f);
			s.outOfTimeSound = Sound(on, "out of time", 1f);
			s.playerAppearsSound = Sound(on, "player appears", 0.5f);
			s.thresholdFilledSound = Sound(on, "threshold filled", 1f);
			s.absorbSound = Sound(on, "absorb", 0.1f);
			s.shakeOffSound = Sound(on, "shake off", 0.3f);
			s.dotFullAbsorbSound = Sound(on, "dot full absorb", 0.5f);
			s.redStealSound = Sound(on, "red steal", 0.1f);
			s.dotBasicBounceSound = Sound(on, "dot bounce", 0.2f);
			s.dotChangeRedSound = Sound(on, "dot turns red", 0.3f);
			s.dotChangeBlueSound = Sound(on, "dot turns blue", 0.3f);
			s.dotGlassBreakSound = Sound(on, "glass break", 0.4f);
			s.dotLockSound = Sound(on, "dot lock", 0.3f);
			s.dotUnlockSound = Sound(on, "dot unlock", 0.3f);
			s.dotRepulseSound = Sound(on, "dot repulse", 0.5f);
			s.dotStickSound = Sound(on, "dot stick", 0.2f);
		}

		static dogMaterialList Materials()
		{
			var m = new dogMaterialList();
			// Gives each public field of the list its own white material, named after the field.
			foreach (var f in typeof(dogMaterialList).GetFields()) f.SetValue(m, Mat(f.Name, Color.white));
			return m;
		}

		static void Player()
		{
			var player = Obj("Player");
			// The player's layer, paired with stuck dots and path dots in the ignored collisions.
			player.layer = PlayerLayer;
			player.Body(RigidbodyType2D.Dynamic);
			player.Circle(1f);
			var threshold = Obj("Player_threshold", player.transform);
			threshold.Line(_mats.genericLine_mat);
			// The threshold ring is a line, plus a trigger circle of radius 1 carrying
			// dogPlayerThresholdTrigger.
			threshold.Circle(1f, true);
			threshold.Add<dogPlayerThresholdTrigger>();
			Obj("Player_render", player.transform).Mesh(_mats.white_mat);
			// The circles stack toward the camera by 0.1 each: points at -0.1, red points at -0.2,
			// fade at -0.3.
			Obj("Player_pointCircle", player.transform, 0f, 0f, -0.1f).Mesh(_mats.blueDot_mat);
			Obj("Player_pointCircleRed", player.transform, 0f, 0f, -0.2f).Mesh(_mats.redDot_mat);
			Obj("Player_stuckParent", player.transform);
			Obj("Player_fadeCircle", player.transform, 0f, 0f, -0.3f).Mesh(_mats.white_mat);
			var trigger = Obj("Player_trigger", player.transform);
			// The trigger's radius of 1.05 reaches just past the body's circle of radius 1.
			trigger.Circle(1.05f, true);
			trigger.Add<dogPlayerTrigger>();
			player.Add<dogPlayer>();
			player.Add<dogPlayerFade>();
			// The shadow and the timer circle have no parent, so they do not move with the
			// player's transform on their own.
			Obj("Player_shadow", null, 0f, 0f, 1f).Mesh(_mats.shadow_mat);
			var timer = Obj("Player_timerCircle");
			timer.Line(_mats.genericLine_mat);
			timer.Add<dogPlayerTimerCircle>();
		}

		static void World()
		{
			Obj("FakeVignette").Mesh();
			// Both red overlays start fully transparent.
			Obj("RedOut").Mesh(Mat("RedOut", Color.clear));
			Obj("RedOut_add").Mesh(Mat("RedOut_add", Color.clear));
			// WhiteOut at z -4 and BlackOut at z -9 are scaled to 100, enough to cover the 30-unit
			// view; BlackOut sits nearest the camera at -10.
			Obj("WhiteOut", null, 0f, 0f, -4f).Scale(100f).Mesh(_mats.whiteOut_mat);
			Obj("BlackOut", null, 0f, 0f, -9f).Scale(100f).Mesh(Mat("BlackOut", Color.black));

			// Starts at (100, 100), outside the view. It shares the UI layer with the tappable
			// buttons, and its kinematic body and 0.3 trigger let physics report when it meets a
			// button's trigger.
			var finger = Obj("FingerFollower", null, 100f, 100f);
			finger.layer = UiLayer;
			finger.Circle(0.3f, true);
			finger.Body(RigidbodyType2D.Kinematic);
			finger.Add<dogFingerFollower>();

			var accel = Obj("AccelInput Dummy Parent");
			Obj("AccelInput Dummy", accel.transform);
			// Four sensitivities, chosen by index 0 to 3 through the controls page's sensitivity
			// buttons.
			accel.Add<dogAccelInputDummy>().touchSensitivityLevels = new[] { 0.2f, 0.3f, 0.45f, 0.65f };
			// Both touch markers start at y 100, outside the view; only the first also draws a
			// line.
			var touch1 = Obj("TouchDummy1", null, 0f, 100f);
			touch1.Mesh(_mats.white_mat);
			touch1.Line(_mats.shadow_mat);
			touch1.Add<dogTouchDummy>();
			var touch2 = Obj("TouchDummy2", null, 0f, 100f);
			touch2.Mesh(_mats.white_mat);
			touch2.Add<dogTouchDummy>();
			Obj("ATouch").Mesh(_mats.white_mat).gameObject.Add<dogATouch>();

			// At y -1, level with the bundle left and right buttons.
			var bundler = Obj("Level Bundler", null, 0f, -1f);
			Obj("LevelBundle Ring", bundler.transform).Line(_mats.greyDot_mat);
			bundler.Add<dogLevelBundle>();
			Obj("Menu Nucleus", bundler.transform, 0f, 0f, 0.5f).Mesh(_mats.greyDot_mat).gameObject.Add<dogMenuNucleus>();
			// The icons sit at z -1, in front of the bundle ring.
			BundleIcon("LevelBundle StarIcon", -20f, 9f);
			BundleIcon("LevelBundle LockIcon", -20f, 11.5f);
			BundleIcon("TotalStarCount Icon", 20f, 13f);
			// At z 5, behind the play area.
			Obj("Screen Helper", null, 0f, 0f, 5f).Mesh().gameObject.Add<dogScreenHelperTurnOff>();
		}

		static void BundleIcon(string name, float x, float y)
		{
			var go = Obj(name, null, x, y, -1f);
			Obj("Icon", go.transform).Mesh(_mats.lightGrey_mat);
			var icon = go.Add<dogBundleIcon>();
			// Same slide and fade values as the flying texts but for a shorter 5-unit start
			// distance.
			icon.startDistance = 5f;
			icon.moveSpd = 2f;
			icon.fadeSpd = 3f;
		}

		// the world buttons that the finger follower presses
		static GameObject Tappable(string name, Transform parent, float x, float y, float radius, Material mat)
		{
			// A trigger circle on the UI layer at z -1. Passing no material leaves the root
			// without a renderer, so a child must render for Host.Show to list it as a tap target.
			var go = Obj(name, parent, x, y, -1f);
			go.layer = UiLayer;
			go.Circle(radius, true);
			if (mat != null) go.Mesh(mat);
			return go;
		}

		static void MenuButtons()
		{
			var backHolder = Obj("BackButton Holder");
			var back = Tappable("BackButton", backHolder.transform, -23.5f, 12.5f, 1.5f, _mats.white_mat);
			// The "<" label is a child text of the button itself.
			Txt("BackButton Text", back.transform, "<", _body);
			Tappable("BundleLeftButton", null, -21f, -1f, 2f, _mats.greyDot_mat);
			Tappable("BundleRightButton", null, 21f, -1f, 2f, _mats.greyDot_mat);
			Tappable("StatsBundleUpButton", null, 18f, 8f, 1.5f, _mats.greyDot_mat);
			Tappable("StatsBundleDownButton", null, 18f, -8f, 1.5f, _mats.greyDot_mat);

			// The gear, stats and daily buttons get their look from child meshes, not from the
			// root.
			var gear = Tappable("SettingsButton", null, -22f, -11.5f, 2f, null);
			Obj("Gear", gear.transform).Mesh(_mats.gearButton_mat);
			gear.Add<dogSettingsGear>();
			var stats = Tappable("StatsButton", null, 22f, -11.5f, 2f, null);
			Obj("Stats Icon", stats.transform).Mesh(_mats.greyDot_mat);
			stats.Add<dogStatsButton>();
			var daily = Tappable("DailyButton", null, 22f, 11f, 2f, null);
			var dailyIcon = Obj("Daily Icon", daily.transform);
			dailyIcon.Mesh(_mats.greyDot_mat);
			Obj("Daily Icon_sun", dailyIcon.transform, 0.8f, 0f).Mesh(_mats.white_mat);
			Obj("Daily Icon_moon", dailyIcon.transform, -0.8f, 0f).Mesh(_mats.white_mat);
			Obj("Daily Red Dot", daily.transform, 1.2f, 1.2f).Mesh(_mats.redDot_mat).gameObject.Add<dogIconRedDot>();
			daily.Add<dogDailyButton>();

			// Two mute buttons, at x -6 and 6, built with the same child set.
			foreach (var (name, x) in new[] { ("MusicMute", -6f), ("SFXMute", 6f) })
			{
				var mute = Tappable(name, null, x, 2f, 2f, _mats.white_mat);
				Obj("EmptyBox", mute.transform).Mesh(_mats.white_mat);
				Obj("Shadow", mute.transform, 0f, 0f, 0.1f).Mesh(_mats.shadow_mat);
				Obj("EmptyShadow", mute.transform, 0f, 0f, 0.1f).Mesh(_mats.shadow_mat);
				mute.Add<dogMuteButtons>();
			}

			// Pause at x 24.5 and restart at x 21.5, side by side at y 13.
			foreach (var (name, x) in new[] { ("Pause button", 24.5f), ("Restart button", 21.5f) })
			{
				var button = Tappable(name, null, x, 13f, 1.2f, _mats.buttonInGame_mat);
				Obj(name + " shadow", button.transform, 0f, 0f, 0.1f).Mesh(_mats.shadow_mat);
				button.Add<dogButtonInGame>();
			}
		}

		// the win page's circles, stars and markers, outside the UI canvases
		static void WinPageWorld()
		{
			var win = Obj("Win Page (non UI)");
			Obj("WinScore Circle", win.transform).Line(_mats.blueDot_mat);
			Obj("WinPreviousBest Circle", win.transform).Line(_mats.blueDotIn_mat);
			Obj("WinScore Circle Outline", win.transform).Mesh(_mats.lightGrey_mat);
			var outlines = new Renderer[3];
			var stars = new dogScoreStar[3];
			var markers = new Renderer[3];
			for (int i = 0; i < 3; i++)
			{
				// Star slots at x -3, 0 and 3, y -8; each star sits 0.1 in front of its outline.
				outlines[i] = Obj("Star Outline " + (i + 1), win.transform, -3f + 3f * i, -8f).Mesh(_mats.lightGrey_mat);
				var star = Obj("Score Star " + (i + 1), win.transform, -3f + 3f * i, -8f, -0.1f);
				star.Mesh(_mats.white_mat);
				stars[i] = star.Add<dogScoreStar>();
				var pivot = Obj("Star Marker Pivot " + (i + 1), win.transform);
				// Each marker sits 9.25 above its own pivot, which is at the page's origin.
				markers[i] = Obj("Star Marker " + (i + 1), pivot.transform, 0f, 9.25f).Mesh(_mats.white_mat);
			}
			var bestPivot = Obj("PreviousBest Marker Pivot", win.transform);
			// The previous-best marker uses the same 9.25 offset from its own pivot.
			_ui.previousBestMarker = Obj("PreviousBest Marker", bestPivot.transform, 0f, 9.25f).Mesh(_mats.blueDotIn_mat);
			_ui.scoreStarOutlines = outlines;
			// Host.Show counts the enabled entries of this array as the stars won.
			_ui.scoreStars = stars;
			_ui.scoreStarMarkers = markers;
		}

		/// <summary>
		/// With no key, no dogUIText is added and the English text stays as given.
		/// </summary>
		static Text Words(string name, Transform parent, string english, dogText? key, float x, float y, bool title = false, int size = 30)
		{
			var text = Txt(name, parent, english, title ? _title : _body, x, y, size);
			if (key.HasValue)
			{
				var ui = text.gameObject.Add<dogUIText>();
				ui.translateText = true;
				ui.whichTextToTranslate = key.Value;
			}
			return text;
		}

		// a text that slides and fades in; on a page it follows the page, elsewhere the scripts switch it
		static dogFlyingText Say(string name, Transform parent, string english, dogText? key, float x, float y, bool onPage = true, bool title = false)
		{
			// startDistance 10, moveSpd 2 and fadeSpd 3 are shared by every flying text and button
			// made here.
			var text = Words(name, parent, english, key, x, y, title);
			var fly = text.gameObject.Add<dogFlyingText>();
			fly.onUIPage = onPage;
			fly.startDistance = 10f;
			fly.moveSpd = 2f;
			fly.fadeSpd = 3f;
			return fly;
		}

		// a page text that stays off until a script enables it, and switches itself off again after fading out
		static void Waiting(dogFlyingText text)
		{
			text.disableOnOff = true;
			// Both the script and the Text start disabled, so the text is neither animated nor
			// shown until enabled.
			text.enabled = false;
			text.GetComponent<Text>().enabled = false;
		}

		// a page button that slides in with its page and runs its handler when pressed
		static dogFlyingButton Press(string name, Transform page, string english, dogText? key, float x, float y, Action onClick, string labelName = null)
		{
			var go = Ui(name, page, x, y);
			go.Add<Image>().material = Mat(name, Color.white);
			var button = go.Add<Button>();
			// Host's click command invokes this listener directly.
			button.onClick.AddListener(onClick);
			// The label is named "<button> Label" unless a name is given; palette buttons rely on
			// that name to find their label.
			Words(labelName ?? name + " Label", go.transform, english, key, 0f, 0f);
			var fly = go.Add<dogFlyingButton>();
			fly.startDistance = 10f;
			fly.moveSpd = 2f;
			fly.fadeSpd = 3f;
			return fly;
		}

		static Transform Page(string page, Transform parent, bool settingsPage = false)
		{
			// Fully qualified because inside MainLev "Build" names the method Build, and an
			// unqualified Page would call this one again.
			return global::Player.Build.Page(page, parent, settingsPage).transform;
		}

		static void Pages()
		{
			// A bare canvas with no dogUIPage, so it is not a page and stays on across page
			// changes.
			var hud = Ui("HUD", null).Add<Canvas>().transform;
			Txt("DebugText", hud, "", _body, -800f, 500f, 14);
			Txt("Acceleration Text", hud, "", _body, -800f, 470f, 14);
			// A plain text with its own script, not a flying one.
			Txt("TapToBegin Text", hud, "tap to begin", _body, 0f, -300f).gameObject.Add<dogTapToBeginText>();
			Say("LevelBundle Name", hud, "", null, -700f, 420f, false, true).gameObject.Add<dogFixAnchors>().topLeft = true;
			Say("LevelBundle Tutorial Redo", hud, "Tutorial", dogText.Tutorial, -700f, 380f, false);
			Say("LevelBundle StarCount", hud, "", null, -700f, 340f, false);
			Say("LevelBundle RequiredStarCount", hud, "", null, -700f, 300f, false);
			Say("TotalStarCount Text", hud, "0", null, 700f, 420f, false).gameObject.Add<dogFixAnchors>().topRight = true;
			Say("Helper Text", hud, "", null, 0f, 350f, false);
			Say("TapToContinue Text", hud, "tap to continue", dogText.TapToContinue, 0f, -350f, false);
			Say("Sticky Text 1", hud, "give it a shake", dogText.GiveItAShake, 0f, 350f, false);
			Say("Sticky Text 2", hud, "to shake off sticky orbs", dogText.GiveItAShake2, 0f, 300f, false);

			var buttonStyle = Ui("Button Style", hud, 0f, -2000f);
			buttonStyle.Add<Image>().material = Mat("Button Style", Color.white);
			// Placed 2000 below the centre and with its Button disabled, so Host.Clickable never
			// lists it.
			buttonStyle.Add<Button>().enabled = false;

			// A canvas and scaler without dogUIPage, so it is not switched as a page.
			var timer = Ui("Timer Page", null);
			timer.Add<Canvas>();
			timer.Add<CanvasScaler>();
			Txt("Timer Text", timer.transform, "00:00", _body, 0f, 0f, 60).gameObject.Add<dogFixAnchors>().bottomMid = true;
			var countDown = Obj("CountDownCircle", timer.transform);
			countDown.Line(_mats.countDownCircle_mat);
			countDown.Add<dogCountDownCircle>();
			var numbers = Obj("Timer Numbers", timer.transform);
			foreach (var digit in new[] { 100f, 10f, 1f, 0.1f, 9f })
			{
				// x is -2·log10(digit): 100 at -4, 10 at -2, 1 at 0, 0.1 at 2; the 9 entry is
				// placed at 0.5.
				var n = Obj("Timer Digit " + digit, numbers.transform, digit == 9f ? 0.5f : -(float)System.Math.Log10(digit) * 2f, 0f);
				n.Mesh(_mats.timerNumbers_mat);
				n.Add<dogBlurryNumber>().digit = digit;
			}

			var pages = Obj("UI Pages").transform;
			LanguagePage(pages);
			GcPage(pages);
			ControlsPage(pages);
			TitlePage(pages);
			MainPages(pages);
			SettingsPages(pages);
			LevelPages(pages);
			TutorialPages(pages);

			var orientation = Ui("Orientation Page", null);
			// Starts with its canvas and script off; Host.Show reports the page only once its
			// canvas is on.
			orientation.Add<Canvas>().enabled = false;
			Ui("blackBack", orientation.transform).Add<Image>().color = Color.black;
			Ui("orientationImage", orientation.transform).Add<Image>();
			orientation.Add<dogOrientationPage>().enabled = false;
		}

		static void LanguagePage(Transform pages)
		{
			var page = Page("Language Page", pages, true);
			Say("Language Title", page, "language selection", dogText.LanguageSelection, 0f, 400f, true, true);
			// Ten labels, index 0 and index 1 both reading "English".
			string[] names = { "English", "English", "中文", "Français", "Español", "日本語", "Italiano", "Deutsch", "한국어", "Русский" };
			var translation = _game.translationManager;
			for (int i = 0; i < names.Length; i++)
			{
				// A copy per pass, so each lambda keeps its own index; capturing i would give
				// every button the final value 10.
				int square = i;
				// Five per row, 200 apart: i = 7 lands at (0, -100).
				Press("Language" + i + " Button", page, names[i], null, -400f + 200f * (i % 5), 100f - 200f * (i / 5),
					() => _game.GetComponent<dogTranslationManager>().LanguageButtonPress(square)).gameObject.Add<dogButtonStyler>();
			}
		}

		static void GcPage(Transform pages)
		{
			var page = Page("GC Page", pages);
			Say("GC Question", page, "would you like to log in to game center?", dogText.WouldYouLikeToLogin, 0f, 200f);
			Ui("GameCenter Icon", page, 0f, 350f).Add<Image>().gameObject.Add<dogGameCenterIcon>();
			Press("Login Button", page, "login", dogText.Login, -200f, -100f, () => _ui.LoginToGameCenter(false));
			Press("Maybe Later Button", page, "maybe later", dogText.MaybeLater, 200f, -100f, () => _ui.GoToPage("Start Controls Page"));
		}

		static void ControlsPage(Transform pages)
		{
			var page = Page("Controls Page", pages, true);
			var input = _game.GetComponent<dogInputManager>();
			Say("Controls Title", page, "control settings", dogText.ControlSettings, 0f, 420f, true, true);
			Say("Controls Choose Text", page, "choose tilt controls", dogText.ChooseTiltControls, 0f, 330f);
			// Each control button passes its value to SetYAngle as given: 0, 999 and -1.
			Press("Flat Button", page, "tilt flat", dogText.TiltFlat, -400f, 150f, () => input.SetYAngle(0f));
			var custom = Press("Custom Button", page, "tilt custom", dogText.TiltCustom, 0f, 150f, () => input.SetYAngle(999f));
			var person = Obj("Person_custom", custom.transform, 0f, 60f);
			Obj("Person_head", person.transform, 0f, 30f).Mesh(_mats.greyDot_mat);
			Obj("Person_arm", person.transform, 15f, 0f).Mesh(_mats.greyDotIn_mat);
			Obj("Person_customDevice", page, 0f, 250f).Mesh(_mats.blackish_mat);
			Say("Controls Distrust Text", page, "for those that distrust tilt", dogText.ForThoseThatDistrust, 0f, 0f);
			Press("Touch Button", page, "touch", dogText.Touch, 400f, 150f, () => input.SetYAngle(-1f));
			Say("Sensitivity Text", page, "sensitivity", dogText.Sensitivity, 0f, -150f);
			// Found by name, which needs World to have built it earlier.
			var touch = GameObject.Find("AccelInput Dummy Parent").GetComponent<dogAccelInputDummy>();
			for (int i = 0; i < 4; i++)
			{
				int level = i;
				// Buttons labelled 1 to 4 pass indices 0 to 3, matching the four
				// touchSensitivityLevels set in World.
				Press("Sensitivity" + (i + 1) + " Button", page, (i + 1).ToString(), null, -300f + 200f * i, -250f, () => touch.SetTouchScaler(level));
			}
			Press("Mouse Button", page, "mouse", null, 600f, -400f, () => input.TurnMouseOnOff());
			// An empty page name sends the settings page selection to none.
			Press("Controls Close Button", page, "x", null, 700f, 420f, () => _ui.GoToSettingsPage(""));
			page.gameObject.Add<dogSettingYAngle>();
		}

		static void TitlePage(Transform pages)
		{
			var page = Page("Title Page", pages);
			var titles = Obj("Title Manager", page).Add<dogTitleManager>();
			// Each title is a flying title text, empty until a script fills it, tagged with its
			// language.
			dogFlyingText TitleFor(string language, dogWhichLanguage which)
			{
				var t = Say("Title " + language, page, "", null, 0f, 300f, true, true);
				t.titleText = true;
				t.titleLanguage = which;
				return t;
			}
			titles.englishTitle = new[] { TitleFor("English", dogWhichLanguage.English) };
			titles.chineseTitle = new[] { TitleFor("Chinese", dogWhichLanguage.Chinese) };
			titles.japaneseTitle = new[] { TitleFor("Japanese", dogWhichLanguage.Japanese) };
			titles.koreanTitle = new[] { TitleFor("Korean", dogWhichLanguage.Korean) };
			titles.spanishTitle = new[] { TitleFor("Spanish", dogWhichLanguage.Spanish) };
			var resize = Press("Continue Button", page, "continue", dogText.Continue, 0f, 50f, () => _ui.TitlePageButtonPress(true)).gameObject.Add<dogButtonResizer>();
			// Width used for the continue button when the French text is shown.
			resize.frenchSize = 300f;
			Press("LevelSelect Button", page, "level select", dogText.LevelSelect, 0f, -100f, () => _ui.TitlePageButtonPress(false));
			foreach (var (name, english, key, y) in new[] { ("ResetControls1 Text", "would you like to reset", dogText.WouldYouLikeToReset, -250f),
				("ResetControls2 Text", "your controls?", dogText.ResetControls, -300f) })
			{
				// Both reset prompt lines stay hidden until a script enables them.
				Waiting(Say(name, page, english, key, 0f, y));
			}
			// Yes and No are set to wait for the reset prompt.
			Press("Yes Button", page, "yes", dogText.Yes, -150f, -400f, () => _ui.ResetControlsYesNo(true)).waitForPrompt = true;
			Press("No Button", page, "no", dogText.No, 150f, -400f, () => _ui.ResetControlsYesNo(false)).waitForPrompt = true;
		}

		static void MainPages(Transform pages)
		{
			// An empty page, holding no texts or buttons of its own.
			Page("Main Page", pages);
			var presentation = Page("Presentation Page", pages);
			Say("Presentation Text", presentation, "", null, 0f, 0f);
			var credit = Page("Credit Page", pages);
			Say("Credit Created", credit, "created by", dogText.CreatedBy, 0f, 300f, true, true);
			Say("Credit Audio", credit, "audio by", dogText.AudioBy, 0f, 150f);
			Say("Credit Special", credit, "special thanks", dogText.SpecialThanks, 0f, 0f);
			Say("Credit Testers", credit, "beta testers", dogText.BetaTesters, 0f, -150f);
			Say("Credit Additional", credit, "additional thanks", dogText.AdditionalThanks, 0f, -300f);

			var stats = Page("Stats Page", pages);
			Say("Stats BundleTime Header", stats, "", null, -300f, 420f);
			Say("Stats BundleTime Text", stats, "", null, 300f, 420f);
			// Gets a dogUIText without the translate flag set.
			Say("Stats LevelNums Text", stats, "", null, -400f, 0f).gameObject.Add<dogUIText>();
			Say("Stats LevelTimes Text", stats, "", null, 0f, 0f).gameObject.Add<dogUIText>();
			var starsText = Say("Stats LevelStars Text", stats, "", null, 8f, 11f);
			for (int row = 0; row < 14; row++)
				for (int col = 0; col < 3; col++)
				{
					// A 14 by 3 grid, 1.3 apart across and 1.87 down; the first star is
					// SixPointStar, which Host.Show measures the rows from.
					var star = Obj(row == 0 && col == 0 ? "SixPointStar" : "Stats Star " + row + "-" + col, starsText.transform, col * 1.3f, -row * 1.87f);
					star.Mesh(_mats.sixPointStar_mat);
					star.Add<dogUIStar>();
				}
			Press("Leaderboard Button", stats, "leaderboard", dogText.Leaderboard, -300f, -420f, () => _ui.LeaderboardsButton());
			Press("Achievements Button", stats, "achievements", dogText.Achievements, 300f, -420f, () => _ui.CheevoButton());

			var daily = Page("Daily Page", pages);
			var levelManager = _game.GetComponent<dogLevelManager>();
			Say("Daily Title", daily, "the daily challenge", dogText.DailyChallenge, 0f, 400f, true, true);
			Say("Daily Text", daily, "each day you are given five levels", dogText.EachDayYouAreGiven, 0f, 200f);
			Say("Daily Warning", daily, "not recommended for beginners", dogText.NotRecommendedFor, 0f, 100f);
			Press("StartDaily Button", daily, "begin", dogText.Begin, -200f, -200f, () => levelManager.StartDailyLevel());
			Press("Daily Leaderboard Button", daily, "leaderboard", dogText.Leaderboard, 200f, -200f, () => _ui.DailyLeaderBoardButton()).hideOnWinPhone = true;
		}

		static void SettingsPages(Transform pages)
		{
			var settings = Page("Settings", pages);
			Say("Settings Title", settings, "game options", dogText.GameOptions, 0f, 420f, true, true);
			Say("Music Text", settings, "music", dogText.Music, -215f, -20f);
			Say("Sound Effects Text", settings, "sound effects", dogText.SoundEffects, 215f, -20f);
			Press("Controls Button", settings, "control settings", dogText.ControlSettings, -300f, -200f, () => _ui.GoToSettingsPage("Controls Page"));
			Press("Palette Button", settings, "color palette", dogText.ColorPalette, 0f, -200f, () => _ui.GoToSettingsPage("Palette Page"));
			Press("Language Button", settings, "language selection", dogText.LanguageSelection, 300f, -200f, () => _ui.GoToSettingsPage("Language Page"));
			Press("Settings Leaderboard Button", settings, "leaderboard", dogText.Leaderboard, -200f, -350f, () => _ui.LeaderboardsButton());
			Press("Settings Achievements Button", settings, "achievements", dogText.Achievements, 200f, -350f, () => _ui.CheevoButton());

			var palettes = Page("Palette Page", pages, true);
			Say("Palette Title", palettes, "color palette", dogText.ColorPalette, 0f, 420f, true, true);
			for (int n = 1; n <= 9; n++)
			{
				int palette = n;
				// Three per row, 400 apart across and 250 down: palette 5 sits at (0, 0).
				var button = Press("Palette" + n + " Button", palettes, "", null, -400f + 400f * ((n - 1) % 3), 250f - 250f * ((n - 1) / 3),
					() => _game.ChangeToPalette(palette), "Palette Name " + n);
				button.transform.Find("Palette Name " + n).gameObject.Add<dogColorPaletteName>().paletteNum = n;
				Say("StarGoal", button.transform, "", null, 0f, -60f).GetComponent<Text>().fontSize = 20;
				Obj("Palette Star", button.transform, 0f, -60f).Mesh(_mats.sixPointStar_mat).gameObject.Add<dogPalettePageStar>();
				// Three colour blocks per button at x -60, 0 and 60, each with an inner block 0.1
				// in front.
				for (int block = 1; block <= 3; block++)
				{
					var b = Obj("PaletteBlock_" + block, button.transform, -60f + 60f * (block - 1), 40f);
					b.Mesh(_mats.white_mat);
					Obj("PaletteBlock_inner", b.transform, 0f, 0f, -0.1f).Mesh(_mats.white_mat);
					b.Add<dogPaletteUIColor>();
				}
			}
			// Sample items sit at z 1, behind the palette buttons.
			var items = Obj("PaletteItems", palettes, 0f, 0f, 1f);
			var player = Obj("PaletteItem_player", items.transform, 500f, -400f);
			player.Mesh(_mats.white_mat);
			Obj("PaletteItem_playerCircle", player.transform).Line(_mats.genericLine_mat);
			player.Add<dogPaletteItem>();
			var blue = Obj("PaletteItem_blue", items.transform, -500f, -400f);
			blue.Mesh(_mats.blueDot_mat);
			blue.Add<dogPaletteItem>();
		}

		static void LevelPages(Transform pages)
		{
			var levelManager = _game.GetComponent<dogLevelManager>();
			var win = Page("Win Page", pages);
			Say("Win Title", win, "success", dogText.Success, 0f, 420f, true, true);
			Say("WinLevelNum Text", win, "", null, 0f, 350f);
			Say("WinScore Text", win, "", null, 0f, 0f);
			// Hidden until a script shows it.
			Waiting(Say("BestTime Text", win, "new best time", dogText.NewBestTime, 0f, -100f));
			Say("NeedMoreStars Text", win, "more stars are needed", dogText.MoreStarsAreNeeded, 0f, -180f, false);
			Press("Next Level Button", win, "next level", dogText.NextLevel, 300f, -400f, () => levelManager.StartNextLevel(false));
			Press("Win Restart Button", win, "restart level", dogText.RestartLevel, 0f, -400f, () => levelManager.RestartLevel(false));
			Press("Win Back to Main Button", win, "main menu", dogText.MainMenu, -300f, -400f, () => _ui.BackToMain());

			var dailyWin = Page("Daily Win Page", pages);
			Say("DCWinLevelNum Text", dailyWin, "the daily", null, 0f, 420f);
			Say("DCWinScore Text", dailyWin, "", null, 0f, 0f);
			Waiting(Say("DCBestTime Text", dailyWin, "new best time", dogText.NewBestTime, 0f, -100f));
			Press("DailyRestart Button", dailyWin, "replay", dogText.Replay, -200f, -400f, () => levelManager.RestartDaily());
			Press("DailyBack to Main Button", dailyWin, "main menu", dogText.MainMenu, 200f, -400f, () => _ui.BackToMain());

			var lose = Page("Lose Page", pages);
			Say("Lose Title", lose, "failure", dogText.Failure, 0f, 420f, true, true);
			Say("LoseLevelNum Text", lose, "", null, 0f, 350f);
			Waiting(Say("MoreLose Text", lose, "", null, 0f, 100f));
			Press("Lose Restart Button", lose, "restart level", dogText.RestartLevel, -200f, -300f, () => levelManager.RestartLevel(true));
			Press("Lose Back to Main Button", lose, "main menu", dogText.MainMenu, 200f, -300f, () => _ui.BackToMain());
			// A second restart and back pair sits beside the skip button, on the same row as the
			// first pair.
			Press("Lose Restart Button2", lose, "restart level", dogText.RestartLevel, -300f, -300f, () => levelManager.RestartLevel(true));
			Press("Lose Back to Main Button2", lose, "main menu", dogText.MainMenu, 0f, -300f, () => _ui.BackToMain());
			Press("Lose Skip Button", lose, "skip level", dogText.SkipLevel, 300f, -300f, () => levelManager.SkipLevelFromPause());

			var tutLose = Page("Tut Lose Page", pages);
			Say("Tut Lose Title", tutLose, "try again", dogText.TryAgain, 0f, 200f, true, true);
			Press("Tut Lose Restart Button", tutLose, "restart level", dogText.RestartLevel, -200f, -300f, () => levelManager.RestartLevel(true));
			Press("Tut Lose Back to Main Button", tutLose, "main menu", dogText.MainMenu, 200f, -300f, () => _ui.BackToMain());

			var pause = Page("Pause Page", pages);
			Say("Pause Title", pause, "game paused", dogText.GamePaused, 0f, 420f, true, true);
			Say("PauseLevelNum Text", pause, "", null, 0f, 350f);
			Press("Pause Resume Button", pause, "resume", dogText.Resume, -200f, -300f, () => _game.PauseGame());
			Press("Pause Back to Main Button", pause, "main menu", null, 200f, -300f, () => _ui.BackToMain(), "Pause Back Text");
			// A second resume and back pair sits beside the skip button, as on the lose page.
			Press("Pause Resume Button2", pause, "resume", dogText.Resume, -300f, -300f, () => _game.PauseGame());
			Press("Pause Back to Main Button2", pause, "main menu", dogText.MainMenu, 0f, -300f, () => _ui.BackToMain());
			Press("Pause Skip Button", pause, "skip level", dogText.SkipLevel, 300f, -300f, () => levelManager.SkipLevelFromPause());

			var bundleName = Page("Bundle Name", pages);
			// The object is renamed, but the page keeps "Bundle Name" as its page name.
			bundleName.name = "Level Bundle Name Page";
			Say("Now Entering Text", bundleName, "now entering", dogText.NowEntering, 0f, 100f);
			Say("Bundle Name Text", bundleName, "", null, 0f, 0f, true, true);
			// The page's fuse is set to 2.
			bundleName.gameObject.Add<dogBundleNamePage>().fuse = 2f;

			var unlock = Page("Color Unlock", pages);
			// Renamed too; the page name stays "Color Unlock", which Host.Show checks before
			// reading PaletteExample_blue.
			unlock.name = "Color Unlock page";
			Say("Color Unlocked Title", unlock, "color palette unlocked", dogText.ColorPaletteUnlocked, 0f, 420f, true, true);
			Say("Palette Unlock Name Text", unlock, "", null, 0f, 330f);
			var example = Obj("PaletteExample_parent", unlock);
			foreach (var part in new[] { "blue", "red" })
				Obj("PaletteExample_" + part + "_in", Obj("PaletteExample_" + part, example.transform, part == "blue" ? -3f : 3f, 0f).Mesh(_mats.white_mat).transform, 0f, 0f, -0.1f).Scale(0.6f).Mesh(_mats.white_mat);
			Obj("PaletteExample_grey", example.transform, 0f, -3f).Mesh(_mats.white_mat);
			// A 30-scale white backdrop at z 1, behind the samples.
			Obj("PaletteExample_white", example.transform, 0f, 0f, 1f).Scale(30f).Mesh(_mats.white_mat);
			Press("Switch Button", unlock, "switch to new palette", dogText.SwitchToNewPalette, -250f, -400f, () => _ui.SwitchToJustUnlockedPalette()).colorOverrideForUnlockPage = true;
			Press("Dont Switch Button", unlock, "don't switch", dogText.DontSwitch, 250f, -400f, () => _ui.DismissColorUnlockPage()).colorOverrideForUnlockPage = true;
			// The page script is added after all its children exist.
			unlock.gameObject.Add<dogColorUnlockPage>();
		}

		static void TutorialPages(Transform pages)
		{
			dogTutorialText Hint(string name, Transform page, string english, dogText? key, float y)
			{
				// A plain translated text with a tutorial script and an offset of 1, without
				// flying-text motion.
				var hint = Words(name, page, english, key, 0f, y).gameObject.Add<dogTutorialText>();
				hint.positionOffset = 1f;
				return hint;
			}
			// Five tutorial pages, one per tutorial level; the fifth ends with the button that
			// starts the next tutorial.
			var t1 = Page("Tutorial1 Page", pages);
			Hint("TutText_TiltToMove1", t1, "tilt the device", dogText.TiltTheDevice, 300f);
			Hint("TutText_TiltToMove2", t1, "", null, 250f);
			Hint("TutText_Surround1", t1, "fill your circle with blue", dogText.FillYourCircle, 300f);
			Hint("TutText_Surround2", t1, "", null, 250f);
			Hint("TutText_DontTouch", t1, "but don't touch", dogText.ButDontTouch, 200f);
			var t2 = Page("Tutorial2 Page", pages);
			Hint("TutText_Absorbing1", t2, "red steals time", dogText.RedStealsTime, 300f);
			Hint("TutText_Absorbing2", t2, "", null, 250f);
			Hint("TutText_Keep1", t2, "the leftover time is your score", dogText.TheLeftoverTime, 300f);
			Hint("TutText_Keep2", t2, "", null, 250f);
			var t3 = Page("Tutorial3 Page", pages);
			Hint("TutText_Closer1", t3, "move closer to absorb faster", dogText.MoveCloserToAbsorb, 300f);
			Hint("TutText_Closer2", t3, "", null, 250f);
			var t4 = Page("Tutorial4 Page", pages);
			Hint("TutText_Variety", t4, "orbs will have variety", dogText.OrbsWillHaveVariety, 300f);
			var t5 = Page("Tutorial5 Page", pages);
			Say("Title Text1", t5, "success", dogText.Success, 0f, 200f, true, true);
			Say("Title Text2", t5, "", null, 0f, 100f);
			Say("Title Text3", t5, "", null, 0f, 0f);
			Press("Tutorial Begin Button", t5, "begin", dogText.Begin, 0f, -300f, () => _levels.StartNextTutorial());
		}
	}
}
