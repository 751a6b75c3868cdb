/*
 * Turns device tilt, touch-mode accelerometer readings or keyboard axes into a velocity for the
 * player's Rigidbody2D on each physics step, and measures how much that input jitters in order to
 * detect shaking. Start finds the game, the player and a dummy transform whose parent is tilted by
 * the saved neutral angle. FixedUpdate samples the dummy, and MovePlayer smooths, scales, boosts
 * and slows that input before writing the velocity. Update reads the shake monitor that MovePlayer
 * fills, and LateUpdate turns the player to face its velocity. SetYAngle switches between tilt and
 * touch modes and saves the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogInputManager : MonoBehaviour 
{
    dogGameScript _theGame;
    Transform _playerTrans;
    Rigidbody2D _rigidBod2D;
    Text _accelerationText;
    Transform _accelDumParent;
    Transform _accelDummy;
    Vector3 _actualAccel;
    Vector3 _lastActualAccel;
    public Vector3 accelInput;
    Vector3 _accelRaw;
    public float settingNeutralY;
    public Vector3 lastAccel;
    float _shakeMonitor;
    public float shakeMonitorDecaySpd;
    public float shakeThreshold;
    public bool shaking;
    float _shakeClock;
    public Vector2 newVelocity;
    public float playerSpd;
    float _boostThreshold;
    float _accelEase;
    public float touchEase;
    public float touchBoostThreshold;
    public float touchShakeThreshold;
    public float touchShakeMonitorDecaySpd;
    public Vector2 throwingDir;
    public Vector2 cachedThrowingDir;
    public float throwingDrag;
    public bool keyboardControls;
    public bool mouseControls;
    public bool touchControls;
    int _firstFrame;
    public Vector2 vel;
    void Start()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _playerTrans = _theGame.player.transform;
        _rigidBod2D = _playerTrans.GetComponent<Rigidbody2D>();
        _accelerationText = GameObject.Find("Acceleration Text").GetComponent<Text>();
        _accelDumParent = GameObject.Find("AccelInput Dummy Parent").transform;
        _accelDummy = _accelDumParent.Find("AccelInput Dummy");

        throwingDir = Vector2.zero;

        lastAccel = Input.acceleration;
        _shakeMonitor = 0;

        // A saved neutral angle of -1 marks touch mode. PlayerPrefs returns 0 for a missing key,
        // which leaves the dummy parent untilted in tilt mode.
        if (PlayerPrefs.GetFloat("Neutral Y") == -1)
        {
            touchControls = true;
        }
        else
        {
            _accelDumParent.eulerAngles = Vector3.right * PlayerPrefs.GetFloat("Neutral Y");
        }
    }

    void Update()
    {
        // handle shaking
        if (_shakeMonitor >= shakeThreshold && !touchControls || _shakeMonitor >= touchShakeThreshold && touchControls)
        {
            _shakeClock += Time.deltaTime;
            shaking = true;

            // shake dots off
            if (_shakeClock > 0.150f && _theGame.player.stuckDots.Count > 0)
            {
                _theGame.player.ShakeDotsOff();
                _shakeClock = 0;
            }
        }
        else
        {
            _shakeClock = 0;
            shaking = false;
        }

        if (_theGame.enableCheats)
        {
            if (Input.GetKeyDown (KeyCode.Space))
            {		
                _theGame.player.ShakeDotsOff();
            }
			
            if (Input.GetKeyDown (KeyCode.Q))
            {		
                keyboardControls = !keyboardControls;
                mouseControls = false;
            }

            if (Input.GetKeyDown (KeyCode.A))
            {		
                mouseControls = !mouseControls;
                keyboardControls = false;
            }
			
            if (Input.GetKeyDown (KeyCode.Backspace))
            {
                _theGame.levelManager.SkipLevelFromPause();
            }
			
            if (Input.GetKeyDown(KeyCode.T))
            {
                touchControls = !touchControls;
            }
        }
    }

    void FixedUpdate()
    {
        // On the first physics step the component disables itself and returns. Later steps run
        // only once it is enabled again, and at that point OnEnable clears lastAccel and
        // throwingDir.
        if (_firstFrame == 0)
        {
            enabled = false;
            _firstFrame ++;
            return;
        }

        // The dummy's world position includes its parent's neutral-angle rotation, so the
        // transform hierarchy applies the tilt offset.
        _accelRaw = _accelDummy.position;

        MovePlayer();
    }

    void LateUpdate()
    {
        // Subtracting 90 degrees points the player's local up axis along the velocity; a velocity
        // of (1, 0) gives -90.
        float newDir =  Mathf.Atan2(newVelocity.y, newVelocity.x) * Mathf.Rad2Deg - 90;
        _playerTrans.eulerAngles =  new Vector3(0, 0, newDir);	

        _accelerationText.text = Mathf.Round(accelInput.x) + "   " + Mathf.Round(accelInput.y) + "   " + Mathf.Round(accelInput.z);
        vel = _rigidBod2D.velocity;	
    }

    void MovePlayer()
    {
        _rigidBod2D.isKinematic = true;
        _rigidBod2D.isKinematic = false;

        if (touchControls)
        {
            _accelEase = touchEase;
            playerSpd = 16;
        }
        else
        {
            _accelEase = 10;
            playerSpd = 20;
        }

        // this will be the threshold above which acceleration is exaggerated to make jukes and jives smoother
        _boostThreshold = 50;

        // Touch mode uses the dummy position unsmoothed and smooths Input.acceleration separately
        // for shake detection. Tilt mode eases from the last sample by _accelEase times the step
        // length.
        if (touchControls)
        {
            accelInput = _accelRaw;
        }
        else
        {
            accelInput = Vector3.Lerp(lastAccel, _accelRaw, _accelEase * Time.fixedDeltaTime);
        }

        if (touchControls)
        {
            _actualAccel = Vector3.Lerp(_lastActualAccel, Input.acceleration, _accelEase * Time.fixedDeltaTime);
        }

        if (keyboardControls)
        {			
            // Keyboard axes override tilt input. Scaled by 0.4, a full axis reaches 40 after the
            // ×100 below, which is under the boost threshold of 50.
            accelInput = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0) * 0.4f;
        }
        // this needs to be done BEFORE lastAccel is updated below
        if (touchControls)
        {
            _shakeMonitor += Vector3.Distance(_actualAccel, _lastActualAccel);
            _lastActualAccel = _actualAccel;
        }
        else
        {
            _shakeMonitor += Vector3.Distance (accelInput, lastAccel);
        }

        lastAccel = accelInput;

        // The monitor decays toward zero by the mode's decay speed times the step length, so only
        // sustained jitter keeps it above a threshold.
        _shakeMonitor = Mathf.Lerp(_shakeMonitor, 0, (touchControls ? touchShakeMonitorDecaySpd : shakeMonitorDecaySpd) * Time.fixedDeltaTime);

        accelInput *= 100f;

        float[] dirMultipliers = new float[2] {1,1};
        if (accelInput.x < 0)
        {
            dirMultipliers[0] = -1;
        }
        if (accelInput.y < 0)
        {
            dirMultipliers[1] = -1;
        }

        // Magnitudes are clamped to 0–100 and boosted past 50 by 0.07 times the squared excess,
        // before the sign is restored. For example, 70 becomes 70 + 20² × 0.07 = 98, and the cap
        // of 100 becomes 275.
        float xMult = Mathf.Clamp(Mathf.Abs(accelInput.x), 0, 100);
        float yMult = Mathf.Clamp(Mathf.Abs(accelInput.y), 0, 100);

        //> boost by a little bit if you get past the boost threshold
        if (xMult > _boostThreshold)
        {
            xMult = (xMult + Mathf.Pow(xMult - _boostThreshold, 2f) * 0.07f) * dirMultipliers[0];
        }
        else
        {
            xMult *= dirMultipliers[0];
        }

        if (yMult > _boostThreshold)
        {
            yMult = (yMult + Mathf.Pow(yMult - _boostThreshold, 2f) * 0.07f) * dirMultipliers[1];
        }
        else
        {
            yMult *= dirMultipliers[1];
        }

        float locMod = 1;
        if (_theGame.player.stuckDots.Count != 0)
        {
            // Stuck dots slow the player: one dot gives 0.85, five give 0.65, and ten or more give
            // 0.4 because Lerp clamps its factor.
            locMod = Mathf.Lerp(0.9f, 0.4f, _theGame.player.stuckDots.Count / 10f);
        }

        // Example: xMult 98 in tilt mode with no stuck dots and a 0.02 s step gives 98 × 20 × 0.02
        // = 39.2, plus any throw impulse.
        newVelocity = new Vector2(xMult, yMult) * playerSpd * locMod * Time.fixedDeltaTime + throwingDir;
        _rigidBod2D.velocity = newVelocity;

        // throwing drag effect
        if (throwingDir.sqrMagnitude > 0.001f)
        { 
            // The throw impulse eases toward zero on each step and snaps to zero once its squared
            // length is 0.001 or less.
            throwingDir = Vector2.Lerp(throwingDir, Vector2.zero, throwingDrag * Time.fixedDeltaTime);
        }
        else
        {
            throwingDir = Vector2.zero;
        }
    }


    void OnEnable()
    {
        lastAccel = Vector3.zero;
        throwingDir = Vector2.zero;
    }

    /// <summary>
    /// -1 selects touch mode and saves -1. 0 resets the tilt, 999 applies settingNeutralY, and any
    /// other value keeps the current tilt. In tilt mode the saved value is the x Euler angle that
    /// Unity reports back.
    /// </summary>
    public void SetYAngle(float n)
    {
        if (n == -1)
        {
            touchControls = true;
            PlayerPrefs.SetFloat("Neutral Y", -1);
            _accelDumParent.eulerAngles = Vector3.zero;
        }
        else
        {
            touchControls = false;

            if (n == 0)
            {
                _accelDumParent.eulerAngles = Vector3.zero;
            }
            else if (n == 999)
            {
                _accelDumParent.eulerAngles = Vector3.right * settingNeutralY;
            }

            PlayerPrefs.SetFloat("Neutral Y", _accelDumParent.eulerAngles.x);
        }
    }

    public void TurnMouseOnOff()
    {
        mouseControls = !mouseControls;
    }
}
