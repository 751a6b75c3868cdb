using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its canvas when the manager's page strings match thisPage, and waits for child texts to
/// fade out before hiding it.
/// </summary>
public class dogUIPage : MonoBehaviour {

	dogUIManager _uiManager;
	public Vector3 onPosition = Vector3.zero; // instead of setting at 0,0,0, I use to set the pieces now instead for positioning
	Vector3 _offPosition = new Vector3(0,100,0);
	public Canvas thisCanvas;
	public string thisPage;
	// Mostly for the settings page, but some of these pages are settings pages, because they don't behave with the game manager, and instead
	// behave with currentsettings page, which is its own thing cuz then I can have a collection of settings and unlocks, that don't change currentPage, while changing currentSettingsPage.
	// Unlock page is the same, but for the Unlock pages on the win screen, currentUnlockPage, so it doesn't interfere with currentPage
	public bool settingsPage;
	public bool unlockPage;
	public bool pageOn;
	CanvasScaler _thisScaler;
	public bool switchedOver;
	Text[] _allTheTexts;
	// Use this for initialization
	void Start () {
		_uiManager = GameObject.Find("TheGame").GetComponent<dogUIManager>();
		thisCanvas = GetComponent<Canvas>();
		_thisScaler = GetComponent<CanvasScaler>();
		if(thisPage.Contains("Tutorial")) _thisScaler.dynamicPixelsPerUnit = dogGameScript.pixelsPerUnit;
		_allTheTexts = GetComponentsInChildren<Text>();
		thisCanvas.enabled = false;
	}

	// Update is called once per frame
	void LateUpdate () {
		// The start-flow variants of the controls and language pages reuse the same canvases as
		// the settings versions.
		if(_uiManager.currentPage == "Start Controls Page" && thisPage == "Controls Page") pageOn = true;

		else if(_uiManager.currentPage == "Start Language Page" && thisPage == "Language Page") pageOn = true;

		// Specifically for settings page, don't want that on if there's a settings page on, including control and language page
		else if(thisPage == "Settings" && _uiManager.currentPage == thisPage && _uiManager.currentSettingsPage != string.Empty) pageOn = false;
		
		else if(_uiManager.currentPage == thisPage && settingsPage == false) pageOn = true;

		else if(settingsPage == true && _uiManager.currentSettingsPage == thisPage) pageOn = true;

		else if(_uiManager.currentPage == "Win Page" && unlockPage == true && _uiManager.currentUnlockPage == thisPage ) pageOn = true;

		else pageOn = false;
		
		// Position is set every frame while on, so onPosition edits in the inspector apply at
		// runtime.
		if(pageOn == true) {
			thisCanvas.enabled = true;
			transform.position = onPosition;
		}
		else if(thisCanvas.enabled == true) {
			// The canvas stays enabled until every child Text reaches alpha exactly 0; a text that
			// never fully fades keeps the canvas on.
			bool isDone = true;
			for(int i = 0; i < _allTheTexts.Length; i++) {
				if(_allTheTexts[i].color.a > 0) isDone = false; // need to wait for fade out of UIText to complete, set these conditions based on whether or
									// not there is at least one char that's not 0, set to 0 after the for loop once done fading because disables text
			}
			if(isDone == true) thisCanvas.enabled = false;
		}
		// Moving off to 0,100,0 happens as soon as pageOn is false, even while the canvas is still
		// enabled for the fade.
		if(pageOn == false && transform.position != _offPosition) transform.position = _offPosition; 
	}
}
