/*
 * Turns a mouse drag, a single touch or device tilt into a steering vector, written each physics
 * step to the local position of the "AccelInput Dummy" child. In mouse or touch mode, the first
 * contact point is kept as a fixed origin. The current point is projected into world space, and
 * the difference between the two, scaled by the selected sensitivity level, becomes the output.
 * Two marker transforms and a line renderer show the drag. When contact ends or the game is not
 * running, the output eases toward zero and the markers are hidden. Otherwise the raw
 * accelerometer reading is used.
 */
using UnityEngine;

public class dogAccelInputDummy : MonoBehaviour {

	dogGameScript _theGame;
	dogInputManager _inputManager;
	
	Transform accelInputDummy;
	/// <summary>
	/// The saved selector indexes this array, so it must stay between 0 and 3 or the FixedUpdate
	/// lookup throws.
	/// </summary>
	public float[] touchSensitivityLevels = new float[4];

	Transform _touchDummy1;
	Transform _touchDummy2;
	
	dogTouchDummy _touchDummy1Script;
	dogTouchDummy _touchDummy2Script;
	
	LineRenderer _lineRend;

	int _touchSensitivitySelecter;

	public Vector3 mousePos;
	public Vector2 touchPos;
	public Vector2 touchOrigin;

	public Vector2 worldTouch;
	public float dpi;

	void Start(){

		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_inputManager = _theGame.GetComponent<dogInputManager>();
		
		accelInputDummy = transform.Find("AccelInput Dummy");

		dpi = Screen.dpi;
		Debug.Log("DPI: " + Screen.dpi);

		Input.multiTouchEnabled = false;

		// GetInt returns 0 for a key that was never saved, so the first sensitivity level is the
		// default.
		_touchSensitivitySelecter = PlayerPrefs.GetInt("Touch Scaler");

		_touchDummy1 = GameObject.Find("TouchDummy1").transform;
		_touchDummy1Script = _touchDummy1.GetComponent<dogTouchDummy>();
		_touchDummy2 = GameObject.Find("TouchDummy2").transform;
		_touchDummy2Script = _touchDummy2.GetComponent<dogTouchDummy>();

		_lineRend = _touchDummy1.GetComponent<LineRenderer>();
	}
	
	int _consecutiveZeros;

	Vector3 _lastTouchPos;
	bool _mouseOn;

	void FixedUpdate(){

		if(_inputManager.mouseControls){
			// && binds before ||, so this is true while the left button is held. Once a drag has
			// set _mouseOn, it stays true after release until the right button is pressed.
			if(Input.GetMouseButton(0) || _mouseOn && !Input.GetMouseButton(1)){

				if(_theGame.inGame){

					_mouseOn = true;

					// A zero origin means no drag is active. The origin is captured once per drag
					// and cleared whenever input stops.
					if(touchOrigin == Vector2.zero){
						touchOrigin = Input.mousePosition;
						
						// The depth is the distance from the camera. With the camera at z = -10,
						// the depth is 15, which places the marker at world z = 5.
						_touchDummy1.position = _theGame.cam.ScreenToWorldPoint(new Vector3(touchOrigin.x,touchOrigin.y,-_theGame.cam.transform.position.z + 5));

						_lineRend.SetColors(_theGame.matList.shadow_mat.color,_theGame.matList.shadow_mat.color);
					}
					_touchDummy2.position = _theGame.cam.ScreenToWorldPoint(
						new Vector3(Input.mousePosition.x,Input.mousePosition.y,-_theGame.cam.transform.position.z + 5)
						);
					
					
					// For example, a drag of (2, 1, 0) world units at a sensitivity level of 0.5
					// gives (1, 0.5, 0).
					mousePos = (_touchDummy2.position - _touchDummy1.position) * touchSensitivityLevels[_touchSensitivitySelecter];
					
					_lineRend.enabled = true;
					// Vector3.forward pushes the line one unit deeper than the markers.
					_lineRend.SetPosition(0,_touchDummy1.position + Vector3.forward);
					_lineRend.SetPosition(1,_touchDummy2.position + Vector3.forward);
					
					_touchDummy1Script.on = true;
					_touchDummy2Script.on = true;

				} else {
					_mouseOn = false;
					// Lerp with 0.9 removes 90% of the value per step, so 1 becomes 0.1 and then
					// 0.01.
					mousePos = Vector3.Lerp(mousePos,Vector3.zero,0.9f);
					touchOrigin = Vector2.zero;
					
					_lineRend.enabled = false;
					
					// The markers are moved up by 100 and scaled to zero to hide them until the
					// next drag.
					_touchDummy1.position = Vector3.up * 100;
					_touchDummy2.position = Vector3.up * 100;
					
					_touchDummy1Script.on = false;
					_touchDummy2Script.on = false;
					
					_touchDummy1.localScale = Vector3.zero;
					_touchDummy2.localScale = Vector3.zero;
				}

			} else if(Input.GetMouseButton(1) || !_theGame.inGame){
				
				_mouseOn = false;
				
				mousePos = Vector3.Lerp(mousePos,Vector3.zero,0.9f);
				touchOrigin = Vector2.zero;
				
				_lineRend.enabled = false;

				_touchDummy1.position = Vector3.up * 100;
				_touchDummy2.position = Vector3.up * 100;
				
				_touchDummy1Script.on = false;
				_touchDummy2Script.on = false;

				_touchDummy1.localScale = Vector3.zero;
				_touchDummy2.localScale = Vector3.zero;
				
			}
		
			
			accelInputDummy.localPosition = mousePos;
			
		} else if(_inputManager.touchControls){
			
			// Only touch 0 is read, since Start turns multi-touch off.
			if(Input.touches.Length > 0 && _theGame.inGame){
				if(touchOrigin == Vector2.zero){
					touchOrigin = Input.GetTouch(0).position;
					_touchDummy1.position = _theGame.cam.ScreenToWorldPoint(new Vector3(touchOrigin.x,touchOrigin.y,-_theGame.cam.transform.position.z + 5));
				}
				_touchDummy2.position = _theGame.cam.ScreenToWorldPoint(
				new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,-_theGame.cam.transform.position.z + 5)
				);
				
				
				mousePos = (_touchDummy2.position - _touchDummy1.position) * touchSensitivityLevels[_touchSensitivitySelecter];
				
				_lineRend.enabled = true;
				_lineRend.SetPosition(0,_touchDummy1.position + Vector3.forward);
				_lineRend.SetPosition(1,_touchDummy2.position + Vector3.forward);
				
				_touchDummy1Script.on = true;
				_touchDummy2Script.on = true;
			} else {
				
				mousePos = Vector3.Lerp(mousePos,Vector3.zero,0.9f);

				touchOrigin = Vector2.zero;


				_lineRend.enabled = false;
				
				_touchDummy1.position = Vector3.up * 100;
				_touchDummy2.position = Vector3.up * 100;
				
				_touchDummy1Script.on = false;
				_touchDummy2Script.on = false;
				
				_touchDummy1.localScale = Vector3.zero;
				_touchDummy2.localScale = Vector3.zero;

			}

			
			accelInputDummy.localPosition = mousePos;

		} else {
			// The accelerometer vector is copied unscaled and unsmoothed.
			accelInputDummy.localPosition = Input.acceleration;
		}
	}

	/// <summary>
	/// The choice is saved so that Start restores it on the next run.
	/// </summary>
	public void SetTouchScaler(int s){
		_touchSensitivitySelecter = s;
		PlayerPrefs.SetInt("Touch Scaler",_touchSensitivitySelecter);
	}

}
