/*
 * Links two pushable blocks into a pair in which the master block does the work and the partner
 * mostly supplies its transform and rigidbody. The master's Start builds either a dashed trigger
 * line or a solid mobile wall between the pair, sets its colors and icons, and makes lock icons,
 * while the partner destroys its first child and disables itself. Each physics step the master
 * re-fits the line's collider to the span between the blocks. Each late frame it redraws the line,
 * runs the icon flare, re-applies locks and deletes both blocks when the level ends.
 */
using UnityEngine;

public class dogBlockPushable : MonoBehaviour {

  dogGameScript _theGame;
  [Header("Locked in place?")]
  public bool locked;
  public bool iconOverride;

  LineRenderer[] _lineRends;
  Renderer[] _rends;
  /// <summary>
  /// The paired block; it must be set on the master, whose Start reads its dogBlockPushable and
  /// Rigidbody2D.
  /// </summary>
  public Transform otherBlock;
  dogBlockPushable _otherBlockScript;
  Transform[] _triggerDummyTrans;
  BoxCollider2D _triggerDummyCol;
  /// <summary>
  /// Only a master keeps running after Start; a block with this unset deletes its first child and
  /// disables itself.
  /// </summary>
  public bool master;
  public bool mobileWall;
  public bool dashedLine;
  bool _colorSwitcher;
  public bool blueSwitcher;
  public bool greySwitcher;
  public bool redSwitcher;
  public bool redBlueSwitcher;
  public Rigidbody2D rigidbod2D;
  public Renderer[] iconRends;
  Renderer[] _iconFlareCircles;
  Color[] _defaultColors;
  public Transform[] icons = new Transform[2];
  public Transform[] lockIcons = new Transform[2];
  Color[] _iconFlareUpColors = new Color[2];
  float _lineWidth = 0.5f;
  /// <summary>
  /// Advanced by UpdateIconGlowFlare and reset to 0 or 0.15 whenever a dot is sent through a color
  /// switch.
  /// </summary>
  public float flareClock = 1f; //>1 = no animation.

  // Use this for initialization
  void Start () {
    _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();

    rigidbod2D = GetComponent<Rigidbody2D>();
    // Bodies start kinematic so nothing moves early; FixedUpdate releases them once the phase is
    // Level In Game.
    rigidbod2D.isKinematic = true;
    if (mobileWall)
    {
      rigidbod2D.mass = 10f;
    } else {
      rigidbod2D.mass = 1f;
    }
    // This uniform 1.7 scale is also the divisor FixedUpdate uses to size dashed-line colliders in
    // local units.
    transform.localScale = Vector3.one * 1.7f;

    if (master)
    {
      _otherBlockScript = otherBlock.GetComponent<dogBlockPushable>();
      // Filled in here because the partner's own Start may not have run yet, and FixedUpdate and
      // ManageLock use this reference.
      _otherBlockScript.rigidbod2D = otherBlock.GetComponent<Rigidbody2D>();
      
      // Grey is the default; the greySwitcher dashed branch keeps it, and so does a mobile wall
      // with no single-color switcher flag.
      _defaultColors = new Color[] { _theGame.matList.greyDot_mat.color };
      if (dashedLine)
      {
        // Dashed lines need two children named TriggerDummy and TriggerDummy2; only the first
        // carries the collider that FixedUpdate resizes.
        _triggerDummyTrans = new Transform[] {transform.Find("TriggerDummy"), transform.Find("TriggerDummy2")};
        _triggerDummyCol = _triggerDummyTrans[0].GetComponent<BoxCollider2D>();
        _lineRends = new LineRenderer[] {_triggerDummyTrans[0].GetComponent<LineRenderer>(), _triggerDummyTrans[1].GetComponent<LineRenderer>()};
        _rends = new Renderer[] {_triggerDummyTrans[0].GetComponent<Renderer>(), _triggerDummyTrans[1].GetComponent<Renderer>() };
        if (redBlueSwitcher)
        {
          // Red-blue lines draw both children, one per color, each with the alternate dashed
          // material.
          _defaultColors = new Color[] {_theGame.matList.redDot_mat.color, _theGame.matList.blueDot_mat.color };


          _rends[0].material = _theGame.matList.dashedLineAlt_mat;
          _lineRends[0].SetColors(_defaultColors[0], _defaultColors[0]);
          _lineRends[1].enabled = true;
          _rends[1].material = _theGame.matList.dashedLineAlt_mat;
          _lineRends[1].SetColors(_defaultColors[1], _defaultColors[1]);

          

          if (!iconOverride)
          {
            icons[0] = Instantiate(_theGame.prefabList.redBlue_iconPrefab, transform.position + Vector3.back * 0.1f, Quaternion.identity) as Transform;
            icons[0].parent = transform;
            icons[0].localScale = Vector3.one * 0.6f;
            icons[1] = Instantiate(_theGame.prefabList.redBlue_iconPrefab, otherBlock.position + Vector3.back * 0.1f, Quaternion.identity) as Transform;
            icons[1].parent = otherBlock;
            icons[1].localScale = Vector3.one * 0.6f;
          }
        } else if (blueSwitcher)
        {
          _defaultColors[0] = _theGame.matList.blueDot_mat.color;

          if (!iconOverride) { MakeCircleIcon(); }

          _rends[0].material = _theGame.matList.dashedLine_mat;
          _lineRends[0].SetColors(_defaultColors[0], _defaultColors[0]);
        } else if (redSwitcher)
        {
          _defaultColors[0] = _theGame.matList.redDot_mat.color;

          if (!iconOverride) { MakeCircleIcon(); }

          _rends[0].material = _theGame.matList.dashedLine_mat;

          _lineRends[0].SetColors(_defaultColors[0], _defaultColors[0]);
        } else if (greySwitcher)
        {
          if (!iconOverride) { MakeCircleIcon(); }

          _rends[0].material = _theGame.matList.dashedLine_mat;
          _lineRends[0].SetColors(_defaultColors[0], _defaultColors[0]);
        }

        _triggerDummyCol.gameObject.layer = 17; //Change layer to dot_trigger_2
      } else if (mobileWall)
      {



        if (blueSwitcher)
        {
          _defaultColors[0] = _theGame.matList.blueDot_mat.color;

          if (!iconOverride) { MakeCircleIcon(); }
        } else if (greySwitcher)
        {
          _defaultColors[0] = _theGame.matList.greyDot_mat.color;

          if (!iconOverride) { MakeCircleIcon(); }
        } else if (redSwitcher)
        {
          _defaultColors[0] = _theGame.matList.redDot_mat.color;

          if (!iconOverride) { MakeCircleIcon(); }
        }

        // A mobile wall creates its line from a prefab at the midpoint of the pair and parents it
        // to the master.
        Transform triggerDummy = Instantiate(_theGame.prefabList.wallLinePrefab, Vector3.Lerp(transform.position, otherBlock.position, 0.5f), Quaternion.identity) as Transform;
        triggerDummy.parent = transform;
        _triggerDummyTrans = new Transform[] {triggerDummy};
        _triggerDummyCol = _triggerDummyTrans[0].GetComponent<BoxCollider2D>();
        _lineRends = new LineRenderer[] {_triggerDummyTrans[0].GetComponent<LineRenderer>()};
        _rends = new Renderer[] {_triggerDummyTrans[0].GetComponent<Renderer>()};

        _rends[0].material = _theGame.matList.genericLine_mat;
        _lineRends[0].SetColors(_defaultColors[0], _defaultColors[0]);


        dogBlockWallLine wallLineScript = _triggerDummyTrans[0].GetComponent<dogBlockWallLine>();
        // The wall line reads switcher and lock flags from blocks[0] and pushes blocks[1] when
        // something collides with it.
        wallLineScript.blocks = new dogBlockPushable[] {this, _otherBlockScript};
        wallLineScript.lineColor = _defaultColors[0];
      }

      if (blueSwitcher || redSwitcher || greySwitcher || redBlueSwitcher)
      {
        _colorSwitcher = true;
      }
      if (_colorSwitcher)
      {
        // Each icon must have a child named Icon_flareCircle; with iconOverride set, icons must
        // already hold two such transforms.
        _iconFlareCircles = new Renderer[2];
        _iconFlareCircles[0] = icons[0].Find("Icon_flareCircle").GetComponent<Renderer>();
        _iconFlareCircles[1] = icons[1].Find("Icon_flareCircle").GetComponent<Renderer>();
        // The flare fades from white with every channel scaled by clearAlpha up to full white.
        _iconFlareUpColors = new Color[] {_theGame.matList.white_mat.color * _theGame.clearAlpha, _theGame.matList.white_mat.color};
      }

      if (locked)
      {
        lockIcons[0] = Instantiate(_theGame.prefabList.lockedDotPrefab, transform.position + Vector3.back * 0.2f, Quaternion.identity) as Transform;
        // Lock icons are created hidden.
        lockIcons[0].GetComponent<Renderer>().enabled = false;
        lockIcons[0].localScale = Vector3.one * 1.1f;
        lockIcons[0].parent = transform;
        // No second lock icon is made when the partner's master flag is set.
        if (!_otherBlockScript.master)
        {
          lockIcons[1] = Instantiate(_theGame.prefabList.lockedDotPrefab, otherBlock.position + Vector3.back * 0.2f, Quaternion.identity) as Transform;
          lockIcons[1].parent = otherBlock;
          lockIcons[1].GetComponent<Renderer>().enabled = false;
        }
      }
      
    } else {
      // Non-master blocks are passive; physics fitting, drawing, flare and locks all run on the
      // master.
      Destroy(transform.GetChild(0).gameObject);
      enabled = false;
    }


	}
	
	void FixedUpdate () {

    if (dogGamePhases.gamePhase == "Level In Game")
    {
      // Releases both bodies once, on the first in-game step while the master is still kinematic;
      // a locked master skips this, and ManageLock re-freezes a locked partner.
      if (rigidbod2D.isKinematic && !(locked)) { rigidbod2D.isKinematic = false; _otherBlockScript.rigidbod2D.isKinematic = false; }

      Vector3 orientVector = otherBlock.position - transform.position;
      _triggerDummyTrans[0].position = Vector3.Lerp(transform.position, otherBlock.position, 0.5f);
      float scaleStuff = transform.localScale.x;
      float triggerWidth = 0.5f;
      if (mobileWall) { scaleStuff = 1f; triggerWidth = _lineWidth; }
      // Length is the block distance and height 0.5, both divided by the scale the dashed children
      // inherit; e.g. blocks 3.4 apart at scale 1.7 give a 2 by about 0.29 box. The mobile wall
      // line uses divisor 1 and _lineWidth.
      _triggerDummyCol.size = new Vector2(orientVector.magnitude, triggerWidth) / scaleStuff;
      float angle = Mathf.Atan2(orientVector.y, orientVector.x) * Mathf.Rad2Deg;
      // Turns the collider so its length lies along the pair; e.g. a partner straight above gives
      // 90 degrees.
      _triggerDummyTrans[0].eulerAngles = new Vector3(0f, 0f, angle);
    }


	}

  void LateUpdate ()
  {
    if (master)
    {
      // Both line ends sit one unit further along z than the blocks.
      Vector3 lineStart = transform.position + Vector3.forward;
      Vector3 lineEnd = otherBlock.position + Vector3.forward;
      if (redBlueSwitcher)
      {
        // Red-blue lines pass both renderers; every other type passes just the first.
        dogLineEffects.ManageDashedLine(_lineRends, _rends, lineStart, lineEnd, _lineWidth);
      } else {
        dogLineEffects.ManageDashedLine(_lineRends[0], _rends[0], lineStart, lineEnd, _lineWidth);
      }

      UpdateIconGlowFlare();

      ManageLock();

      // Unless the game was force-lost, both blocks are destroyed when the level ends.
      if (dogGamePhases.gamePhase == "Level Ending" && !_theGame.forceLose)
      {
        Destroy(otherBlock.gameObject);
        Destroy(gameObject);
      }
    }
  }

  /// <summary>
  /// Creates matching circle icons on both blocks at 0.6 scale, offset 0.1 toward negative z,
  /// colored by the first matching switcher flag.
  /// </summary>
  void MakeCircleIcon()
  {
    icons[0] = Instantiate(_theGame.prefabList.circle_iconPrefab, transform.position + Vector3.back * 0.1f, Quaternion.identity) as Transform;
    icons[0].parent = transform;
    icons[0].localScale = Vector3.one * 0.6f;
    icons[1] = Instantiate(_theGame.prefabList.circle_iconPrefab, otherBlock.position + Vector3.back * 0.1f, Quaternion.identity) as Transform;
    icons[1].parent = otherBlock;
    icons[1].localScale = Vector3.one * 0.6f;
    iconRends = new Renderer[] {icons[0].GetComponent<Renderer>(), icons[1].GetComponent<Renderer>()};


    if (blueSwitcher)
    {
      iconRends[0].material = _theGame.matList.blueDot_mat;
    } else if (greySwitcher)
    {
      iconRends[0].material = _theGame.matList.greyDot_mat;
    } else if (redSwitcher)
    {
      iconRends[0].material = _theGame.matList.redDot_mat;
    }
    // The partner's icon reuses the same material.
    iconRends[1].material = iconRends[0].material;
  }

  void OnTriggerExit2D(Collider2D thing)
  {
    // Reacts to a dot's center collider leaving the dashed trigger; the dot's script sits on that
    // collider's parent.
    if (thing.name.Contains("center"))
    {
      dogDot myDotScript = thing.transform.parent.GetComponent<dogDot>();
      // A cooldown above zero blocks switching; setting it to 0.3 makes further exits do nothing
      // until it drops back.
      if (myDotScript.changingColorCooldown <= 0f)
      {
        myDotScript.changingColorCooldown = 0.3f;
        // Color is read from the parent's name: red-blue lines swap red and blue and leave grey
        // alone, while single-color lines switch any dot not already their color.
        if (redBlueSwitcher)
        {
          if (thing.transform.parent.name.Contains("Red")) {myDotScript.SwitchToColor("Blue");
          } else if (thing.transform.parent.name.Contains("Blue")) {myDotScript.SwitchToColor("Red");}
        } else if (blueSwitcher && !(thing.transform.parent.name.Contains("Blue"))) {myDotScript.SwitchToColor("Blue");
        } else if (redSwitcher && !(thing.transform.parent.name.Contains("Red"))) {myDotScript.SwitchToColor("Red");
        } else if (greySwitcher && !(thing.transform.parent.name.Contains("Grey"))) {myDotScript.SwitchToColor("Grey");}


        // The flare restarts on every accepted exit, even with no color change; a flare already
        // running resumes at 0.15 instead of 0, e.g. a clock at 0.6 jumps back to 0.15.
        if (flareClock < 1f) {flareClock = 0.15f;} else {flareClock = 0f;}
      }
    }
  }

  void UpdateIconGlowFlare()
  {
      // flareClock starts at 1, so nothing animates until a switch sets it lower; from 0 it runs
      // about one second of deltaTime.
      if (flareClock < 1f)
      {
        flareClock += Time.deltaTime;

        _iconFlareCircles[0].material.color = Color.Lerp(_iconFlareUpColors[0], _iconFlareUpColors[1], _theGame.theCurves.iconFlareUp.Evaluate(flareClock));
        _iconFlareCircles[1].material.color = _iconFlareCircles[0].material.color;
        // Circle scale grows from 1 to 1.5 as the curve goes from 0 to 1; the second icon mirrors
        // the first.
        _iconFlareCircles[0].transform.localScale = Vector3.one * (1f + (_theGame.theCurves.iconFlareUp.Evaluate(flareClock) * 0.5f));
        _iconFlareCircles[1].transform.localScale = _iconFlareCircles[0].transform.localScale;
      }
  }

  void ManageLock()
  {
    // Runs every frame so a locked body stays kinematic even after FixedUpdate has released the
    // pair.
    if (locked) 
      {
        if (!rigidbod2D.isKinematic)
        {
          rigidbod2D.isKinematic = true;
        }
      }
      if (_otherBlockScript.locked) 
      {
        if (!_otherBlockScript.rigidbod2D.isKinematic)
        {
          _otherBlockScript.rigidbod2D.isKinematic = true;
        }
      }
  }


}
