using UnityEngine;

/// <summary>
/// Drives the daily button: slides it in on the main menu and, on the daily page, moves its icon to
/// centre, grows it and fades it.
/// </summary>
public class dogDailyButton : MonoBehaviour {
	// need to have a script for the daily button, for that sweet sweet fade out when pressed, onto an ideal day to start the daily
	dogGameScript _theGame;
	Renderer[] _rends; // dots are one, could be others, it'll turn on and off the daily button
	Collider2D _col2d;
	Vector3 _startPos;
	Transform _icon;
	Transform[] _sunAndMoon;
	Vector3 _iconStartPos;
	Vector3 _startScale;
	float _iconClock = 0;
	Color _defaultColor;
	Color _fadedColor;
	Color _currentColor;

	/// <summary>
	/// Starting below zero adds a short delay before the slide-in; a reset to 0 skips that delay.
	/// </summary>
	float _slideInClock = -0.1f;
	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_icon = transform.GetChild(0);
		_col2d = GetComponent<Collider2D>();
		_rends = GetComponentsInChildren<Renderer>();
		_sunAndMoon = new Transform[]{_icon.Find("Daily Icon_sun"),_icon.Find("Daily Icon_moon")};
		_startPos = transform.position;
		// Stored in world space with the z shifted to match the centre target Vector3.back*4.5.
		_iconStartPos = _icon.position + Vector3.back*4.5f; // initial relative position
		_startScale = _icon.localScale;
		_defaultColor = _theGame.matList.greyDot_mat.color;
		_fadedColor = _defaultColor*new Color(1,1,1,0.15f);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(_theGame.uiManager.inMain == true && _theGame.uiManager.currentPage != "Credit Page") {
			// Visible on every main-menu page except credits, but clickable only on the main page.
			if(_theGame.uiManager.currentPage == "Main Page")
				_col2d.enabled = true;
			else _col2d.enabled = false;
			EnableRends(true);
			_icon.Rotate(Vector3.forward*7*Time.deltaTime);
			// The parent icon spins, so sun and moon are reset to no rotation each frame to stay
			// upright.
			_sunAndMoon[0].rotation = Quaternion.identity;
			_sunAndMoon[1].rotation = Quaternion.identity; // fix, so they don't slide off
			// do slide in
			if(_slideInClock < 1) {
				_slideInClock+= 1*Time.deltaTime;
				// Assumes the curve goes to 0 at clock 1, so the button ends at its start position
				// after moving in from 15 units left.
				transform.position = _startPos - Vector3.right*15*_theGame.theCurves.textSlideIn.Evaluate(_slideInClock);
			}
			if(_theGame.uiManager.currentPage == "Daily Page") {
				_theGame.uiManager.whiteOutOn = true;
				if(_iconClock < 1) {
					// At 0.8 per second the move, fade and growth to scale 10 take 1.25 seconds
					// each way.
					_iconClock+=Time.deltaTime*0.8f; // fade the color, and the move to the middle in
					_icon.position = Vector3.Lerp(_iconStartPos,Vector3.back*4.5f,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					_currentColor = Color.Lerp(_defaultColor,_fadedColor,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					UpdateColors(_currentColor);
					_icon.localScale = Vector3.Lerp(_startScale, Vector3.one*10, _theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
				}
			}
			else {
				_theGame.uiManager.whiteOutOn = false;
				if(_iconClock > 0) {
					_iconClock -=Time.deltaTime*0.8f; // fade the color back, and move back out
					_icon.position = Vector3.Lerp(_iconStartPos,Vector3.back*4.5f,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					_currentColor = Color.Lerp(_defaultColor,_fadedColor,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					UpdateColors(_currentColor);
					_icon.localScale = Vector3.Lerp(_startScale, Vector3.one*10, _theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
				}
				else {
					// Palette changes are picked up only when the icon is fully back, so they
					// never jump mid-fade.
					if(_defaultColor != _theGame.matList.greyDot_mat.color) {
						_defaultColor = _theGame.matList.greyDot_mat.color;
						UpdateColors(_defaultColor);
						_fadedColor = _defaultColor*new Color(1,1,1,0.15f);
					}
					_icon.localPosition = Vector3.zero; // just in case
				}
			}			
		}
		else if(_rends[0].enabled == true) {
			EnableRends(false);
			_iconClock = 0;
			_icon.position = _iconStartPos;
			_icon.localScale = _startScale;
			UpdateColors(_defaultColor);
			_slideInClock = 0;
		}
	}

	void UpdateColors(Color theColor) {
		for(int i = 0; i < _rends.Length; i++) {
			// Renderers whose name contains "back" keep their own colour.
			if(_rends[i].name.Contains("back") == false) _rends[i].material.color = theColor;
		}
	}

	void EnableRends(bool state) {
		for(int i = 0; i < _rends.Length; i++) {
			_rends[i].enabled = state;
		}
	}
}
