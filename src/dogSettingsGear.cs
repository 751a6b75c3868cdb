using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings button: slides in from the left in the main menu and grows to full screen when the
/// settings page opens.
/// </summary>
public class dogSettingsGear : MonoBehaviour {

	dogGameScript 	_theGame;
	Renderer 		_rend;
	Transform 		_gear;
	Collider2D 		_col2d;
	Vector3 		_startPos;
	Vector3			_gearStartPos;
	Vector3 		_startScale;
	float 			_slideInClock;
	float 			_gearClock;
	public Color 	fadedColor;
	
	// Use this for initialization
	void Start () {
		
		_theGame			= GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_gear				= transform.GetChild(0);
		_rend				= _gear.GetComponent<Renderer>();
		_col2d				= GetComponent<Collider2D>();
		_startPos			= transform.position;
		// The target uses the same 4.5 back offset as the expanded position, so the gear stays in
		// front while moving.
		_gearStartPos			= _gear.position + Vector3.back*4.5f;
		_startScale 		= _gear.localScale;
		fadedColor 			= _theGame.matList.gearButton_mat.color * new Color(1,1,1,.2f);

	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		// If you're in main menu
		if(_theGame.uiManager.inMain && _theGame.uiManager.currentPage != "Credit Page")
		{
			_rend.enabled 		= true;
			_gear.Rotate(Vector3.forward*30*Time.deltaTime);
			
			// If you're on the main page, you can press the settings gear
			if(_theGame.uiManager.currentPage == "Main Page") 
				_col2d.enabled 		= true;
			else 
				_col2d.enabled 		= false;
			
			// Slide in settings gear from left
			if(_slideInClock < 1f)
			{
				_slideInClock		+=Time.deltaTime;
				transform.position	= _startPos + Vector3.right * 15 * _theGame.theCurves.textSlideIn.Evaluate(_slideInClock);
			}
			
			// If you pressed the settings button, the settings gear slides up to top right of screen
			if(_theGame.uiManager.currentPage == "Settings") 
			{
				// The white-out covers the menu while the gear is expanded.
				_theGame.uiManager.whiteOutOn = true;
				if(_gearClock < 1)
				{
					_gearClock			+= Time.deltaTime*.8f;
					_gear.position 		= Vector3.Lerp(_gearStartPos,Vector3.back*4.5f,_theGame.theCurves.basicFadeInOut.Evaluate(_gearClock));
					_rend.material.color = Color.Lerp(_theGame.matList.gearButton_mat.color, fadedColor,_theGame.theCurves.basicFadeInOut.Evaluate(_gearClock));
					_gear.localScale	= Vector3.Lerp(_startScale, Vector3.one*20,_theGame.theCurves.basicFadeInOut.Evaluate(_gearClock));
				}
				else if(_rend.material.color != fadedColor) {
					_rend.material.color = fadedColor;
				}
				
			}
			// If you're leaving settings page, the settings gear slides down to when the level scene loaded 
			else
			{
				_theGame.uiManager.whiteOutOn = false;
				if(_gearClock > 0)
				{
					_gearClock			-= Time.deltaTime*.8f;
					_gear.position 		= Vector3.Lerp(_gearStartPos,Vector3.back*4.5f,_theGame.theCurves.basicFadeInOut.Evaluate(_gearClock));
					_rend.material.color = Color.Lerp(_theGame.matList.gearButton_mat.color, fadedColor,_theGame.theCurves.basicFadeInOut.Evaluate(_gearClock));
					_gear.localScale	= Vector3.Lerp(_startScale, Vector3.one*20,_theGame.theCurves.basicFadeInOut.Evaluate(_gearClock));
				}
				else 
				{
					// Snaps back exactly, because the lerp's end value can drift from the original
					// position.
					_gear.localPosition			= Vector3.zero;
					if(_rend.material.color != _theGame.matList.gearButton_mat.color) {
						_rend.material.color = _theGame.matList.gearButton_mat.color;
					}
				}
				
			}
		}
		// Resets gear settings for next time user plays
		else if(_rend.enabled)
		{
			_rend.enabled				= false;
			_gearClock					= 0;
			_gear.position				= _gearStartPos;
			_gear.localScale			= _startScale;
			_rend.material.color 		= _theGame.matList.gearButton_mat.color;
			_slideInClock				= 0;
		}

	}
}
