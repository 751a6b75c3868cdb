/*
 * Holds one AudioSource per game sound and plays them on request: each public Play method picks
 * its source, some by a bool or a char, and hands it to PlaySound. PlaySound copies mute onto the
 * source just before playing, so changing mute only affects sounds started afterwards. The music
 * starts looping in Start, and Update makes its mute follow muteMusic every frame. Update also
 * clears playingRepulseSound once the repulse source has stopped.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects and its music from the AudioSources given in the Inspector.
/// mute silences the effects and muteMusic the music; dogMuteButtons sets both.
/// </summary>
public class dogSoundManager : MonoBehaviour {

	public bool mute;
	public bool muteMusic;
	// Set by dogRepulserEffect so one repulse sound serves many effects; cleared when it ends.
	public bool playingRepulseSound;

	[Header("Music")]
	public AudioSource musicSound;

	[Header("UI")]
	public AudioSource buttonPressSound;
	public AudioSource buttonBackSound;
	public AudioSource gearOpenSound;
	public AudioSource gearCloseSound;
	public AudioSource uiLevelDotCircleFillSound;
	public AudioSource uiLevelDotsOpenSound;
	public AudioSource uiLevelDotLockedSound;
	public AudioSource unlockLevelBundleSound;
	public AudioSource unlockColorPaletteSound;

	[Header("Level end")]
	public AudioSource circleCountingSound;
	public AudioSource[] starAwardSounds;
	public AudioSource outOfTimeWarningSound;
	public AudioSource outOfTimeSound;

	[Header("Player")]
	public AudioSource playerAppearsSound;
	public AudioSource thresholdFilledSound;
	public AudioSource absorbSound;
	public AudioSource shakeOffSound;

	[Header("Dots")]
	public AudioSource dotFullAbsorbSound;
	public AudioSource redStealSound;
	public AudioSource dotBasicBounceSound;
	public AudioSource dotChangeRedSound;
	public AudioSource dotChangeBlueSound;
	public AudioSource dotGlassBreakSound;
	public AudioSource dotLockSound;
	public AudioSource dotUnlockSound;
	public AudioSource dotRepulseSound;
	public AudioSource dotStickSound;

	/// <summary>
	/// Setting mute before Play keeps the music from being heard when muteMusic is already true at
	/// start; Update keeps it in step afterwards.
	/// </summary>
	void Start () {
		musicSound.loop = true;
		musicSound.mute = muteMusic;
		musicSound.Play();
	}

	void Update () {
		musicSound.mute = muteMusic;
		// The flag lasts only while dotRepulseSound plays: the first Update that finds that source
		// idle sets it back to false.
		if (playingRepulseSound && !dotRepulseSound.isPlaying)
			playingRepulseSound = false;
	}

	void PlaySound(AudioSource sound) {
		sound.mute = mute;
		sound.Play();
	}

	public void PlayButtonPress(bool forward) { PlaySound(forward ? buttonPressSound : buttonBackSound); }
	public void PlayGearOpenClose(bool open) { PlaySound(open ? gearOpenSound : gearCloseSound); }
	public void PlayLevelDotCircleFill() { PlaySound(uiLevelDotCircleFillSound); }
	public void PlayLevelDotsOpen() { PlaySound(uiLevelDotsOpenSound); }
	public void PlayLevelDotLocked() { PlaySound(uiLevelDotLockedSound); }
	public void PlayUnlockLeveBundle() { PlaySound(unlockLevelBundleSound); }
	public void PlayUnlockColorPalette() { PlaySound(unlockColorPaletteSound); }

	// Called every frame while the win page counts the score up; the sound runs until the count stops it.
	public void PlayCircleCounting(float clock, float score) {
		if (!circleCountingSound.isPlaying)
			PlaySound(circleCountingSound);
	}

	/// <summary>
	/// star counts from 1: star 1 plays starAwardSounds[0] and star 3 plays starAwardSounds[2]; 0,
	/// or a number above the array's length, throws IndexOutOfRangeException.
	/// </summary>
	public void PlayStarAward(int star) { PlaySound(starAwardSounds[star - 1]); }
	public void PlayOutOfTime(bool warning) { PlaySound(warning ? outOfTimeWarningSound : outOfTimeSound); }

	public void PlayPlayerAppears() { PlaySound(playerAppearsSound); }
	public void PlayThresholdFilled() { PlaySound(thresholdFilledSound); }
	public void PlayAbsorb() { PlaySound(absorbSound); }
	public void PlayShakeOff() { PlaySound(shakeOffSound); }

	public void PlayDotFullAbsorb() { PlaySound(dotFullAbsorbSound); }
	public void PlayRedSteal() { PlaySound(redStealSound); }
	public void PlayDotBasicBounce() { PlaySound(dotBasicBounceSound); }
	/// <summary>
	/// Only 'r' picks the red sound; every other char, 'b' or anything else, plays the blue one.
	/// </summary>
	public void PlayDotChangeColor(char toColor) { PlaySound(toColor == 'r' ? dotChangeRedSound : dotChangeBlueSound); }
	public void PlayDotGlassBreak() { PlaySound(dotGlassBreakSound); }
	public void PlayDotLock() { PlaySound(dotLockSound); }
	public void PlayDotUnlock() { PlaySound(dotUnlockSound); }
	public void PlayDotRepulse() { PlaySound(dotRepulseSound); }
	public void PlayDotStick() { PlaySound(dotStickSound); }
}
