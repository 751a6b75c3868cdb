using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stats button: same slide-in and expand behaviour as the settings gear, driven by the stats page.
/// </summary>
public class dogStatsButton : MonoBehaviour {

	dogGameScript 	_theGame;
	Renderer 		_rend;
	Collider2D		_col2d;
	Transform 		_icon;
	Vector3 		_startPos;
	Vector3			_iconStartPos;
	Vector3 		_startScale;
	/// <summary>
	/// Starts below 0 so the slide-in begins a moment after the gear's.
	/// </summary>
	float 			_slideInClock = -0.1f;
	float 			_iconClock;
	Color 			_defaultColor;
	Color			_fadedColor;

	// Use this for initialization
	void Start () {
		
		_theGame			= GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_icon				= transform.GetChild(0);
		_col2d				= GetComponent<Collider2D>();
		_rend				= _icon.GetComponent<Renderer>();
		_startPos			= transform.position;
		_iconStartPos			= _icon.position + Vector3.back*4.5f;
		_startScale 		= _icon.localScale;
		_defaultColor 		= _theGame.matList.greyDot_mat.color;
		_fadedColor			= _defaultColor * new Color(1,1,1,.15f);

		// Loads the stats data up front so the progress bar is ready when the page opens.
		_theGame.uiManager.UpdateStatsPage (0); // refreshes the gold progress bar info

	}
	
	// Update is called once per frame
	void LateUpdate () {

		// If you're in main menu
		if(_theGame.uiManager.inMain && _theGame.uiManager.currentPage != "Credit Page") 
		{
			// If you're on the main page, you can press the stats button
			if(_theGame.uiManager.currentPage == "Main Page")
				_col2d.enabled 		= true;
			else
				_col2d.enabled 		= false;

			_rend.enabled 		= true;

			// Slide in stats button from left
			if(_slideInClock < 1f)
			{
				_slideInClock		+=Time.deltaTime;
				transform.position	= _startPos + Vector3.right * 15 * _theGame.theCurves.textSlideIn.Evaluate(_slideInClock);
			}

			// If you pressed the stats button, the stats icon slides to the center of the screen and grows
			if(_theGame.uiManager.currentPage == "Stats Page") 
			{
				_theGame.uiManager.whiteOutOn = true;

				if(_iconClock < 1)
				{
					_iconClock			+= Time.deltaTime*.8f;
					_icon.position 		= Vector3.Lerp(_iconStartPos,Vector3.back*4.5f,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					_rend.material.color = Color.Lerp(_defaultColor, _fadedColor,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					_icon.localScale	= Vector3.Lerp(_startScale, Vector3.one*20,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
				}

			}
			// If you're leaving settings page, the settings gear slides down to it's original size, not at it's original rotation 
			else
			{
				_theGame.uiManager.whiteOutOn = false;
				if(_iconClock > 0)
				{
					_iconClock			-= Time.deltaTime*.8f;
					_icon.position 		= Vector3.Lerp(_iconStartPos,Vector3.back*4.5f,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					_rend.material.color = Color.Lerp(_defaultColor, _fadedColor,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
					_icon.localScale	= Vector3.Lerp(_startScale, Vector3.one*20,_theGame.theCurves.basicFadeInOut.Evaluate(_iconClock));
				}
				else
				{
					// In case you change it's color with flavor settings
					if(_defaultColor != _theGame.matList.greyDot_mat.color) {
						_defaultColor	= _theGame.matList.greyDot_mat.color;
						_rend.material.color = _defaultColor;
						_fadedColor		= _defaultColor * new Color(1,1,1,.15f);
					}

					_icon.localPosition			= Vector3.zero;

				}

			}
		}
		// Resets gear settings for next time user plays
		else if(_rend.enabled)
		{
			_rend.enabled				= false;
			_iconClock					= 0;
			_icon.position				= _iconStartPos;
			_icon.localScale			= _startScale;
			_rend.material.color 		= _defaultColor;
			_slideInClock				= -0.1f;
		}
	}
}
