/*
 * While its Canvas is enabled, shows the child renderers and turns the accelerometer reading into
 * a tilt angle from flat of 0° to 90°. It poses the figure's device, arm and head to match, and
 * passes the angle to the input manager as settingNeutralY. When the Canvas is off it hides the
 * renderers instead. Only the first renderer's state is checked, so each show or hide loop runs
 * once per change.
 */
using UnityEngine;

public class dogSettingYAngle : MonoBehaviour {

    dogGameScript _theGame;
    dogInputManager _inputManager;
    Canvas _theCanvas;
    Renderer[] _rends;
    Transform _personHead, _personArm, _personDevice;

    public float _accelY;
    float _accelZ;
    float _lastAccelY;
    public float angle;

    Color _goodAngleColor;
    Color _badAngleColor;
    Color _defaultTextColor;
    Color _greyedOutTextColor;

    void Start() {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _inputManager = _theGame.GetComponent<dogInputManager>();
        _theCanvas = GetComponent<Canvas>();
        _rends = GetComponentsInChildren<Renderer>();

        _personHead = transform.Find("Custom Button/Person_custom/Person_head");
        _personArm = transform.Find("Custom Button/Person_custom/Person_arm");
        _personDevice = GameObject.Find("Person_customDevice").transform;

        _lastAccelY = Input.acceleration.y;
    }

    void LateUpdate() {
        if (_theCanvas.enabled) {
            if (!_rends[0].enabled) {
                foreach (Renderer ren in _rends) {
                    ren.enabled = true;
                }
            }
            // Blends the previous raw reading toward the current one with t = 10·deltaTime, about
            // 0.17 at 60 fps; _lastAccelY keeps the raw value, not the blend.
            _accelY = Mathf.Lerp(_lastAccelY,Input.acceleration.y,10.0f * Time.deltaTime);
            _lastAccelY = Input.acceleration.y;
            _accelZ = Input.acceleration.z;

            
            // A positive y gives 0°, while a positive z forces y = -1 and z = 0, which gives 90°.
            if (_accelY > 0.0f) {
                _accelY = 0.0f;
            }
            else if (_accelZ > 0.0f) {
                _accelY = -1.0f;
                _accelZ = 0.0f;
            }

            // Example: y = -0.5 and z = -0.866 give atan2(0.5, 0.866) = 30°.
            angle = (Mathf.Atan2(Mathf.Abs(_accelY), Mathf.Abs(_accelZ))) * Mathf.Rad2Deg;

            _personDevice.eulerAngles = Vector3.forward * -angle;
            _personArm.eulerAngles = Vector3.forward * (0.5f * -angle);
            // The head goes from 51° at 0° tilt to 6° at 90°; at 30° it is 45·(60/90) + 6 = 36°,
            // while the arm turns half as far as the device.
            _personHead.eulerAngles = Vector3.forward * ((45f * ((90f - angle) / 90f)) + 6f);

            _inputManager.settingNeutralY = angle;
            

            
            
        }
        else {
            if (_rends[0].enabled) {
                foreach (Renderer ren in _rends) {
                    ren.enabled = false;
                }
            }
        }
    }
}
