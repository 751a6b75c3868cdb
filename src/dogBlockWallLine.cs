/*
 * Acts as the solid line of a mobile wall: collisions with it push the partner block, and a first
 * contact by a dot holding points recolors it, spawns a fading line flash and restarts the
 * master's icon flare. Its blocks array is filled by the master, which is blocks[0] and supplies
 * the switcher and lock flags.
 */
using UnityEngine;

public class dogBlockWallLine : MonoBehaviour {

  public dogBlockPushable[] blocks = new dogBlockPushable[2];
  public float forceMultiplier;
  bool _colorSwitcher;
  public Color lineColor;
  public Transform lineEffectPrefab;


  void Start()
  {
    // Red-blue walls do not count as color switchers here.
    if (blocks[0].blueSwitcher || blocks[0].redSwitcher || blocks[0].greySwitcher)
    {
      _colorSwitcher = true;
    }
  }

  void OnCollisionStay2D(Collision2D bam)
  {

    if (!(blocks[0].locked)) { BamStuff2(bam); }
  }

  void OnCollisionEnter2D(Collision2D bam)
  {
    if (!(blocks[0].locked)) { BamStuff2(bam); }

    if (bam.collider.name.Contains("Dot") && _colorSwitcher)
    {
      dogDot theDot = bam.collider.GetComponent<dogDot>();
      if (theDot.currentPoints > 0f) 
      {
        if (blocks[0].blueSwitcher && !(bam.collider.name.Contains("Blue"))) {theDot.SwitchToColor("Blue");
        } else if (blocks[0].redSwitcher && !(bam.collider.name.Contains("Red"))) {theDot.SwitchToColor("Red");
        } else if (blocks[0].greySwitcher && !(bam.collider.name.Contains("Grey"))) {theDot.SwitchToColor("Grey");}
        SpawnLineEffect();
        if (blocks[0].flareClock < 1f) {blocks[0].flareClock = 0.15f;} else {blocks[0].flareClock = 0f;}
      }
    }
  }

  void BamStuff2(Collision2D bam)
  {
    // Force points from the other collider's center to the first contact, scaled by relative speed
    // and forceMultiplier; e.g. contact 0.5 right of center at speed 4 with multiplier 2 pushes
    // blocks[1] by (4, 0).
    Vector2 direction = bam.contacts[0].point - (Vector2)bam.collider.transform.position;
    float xForce = bam.relativeVelocity.magnitude;
    blocks[1].rigidbod2D.AddForce(direction * xForce * forceMultiplier);
  }

  void SpawnLineEffect()
  {
    Transform lineEffect = Instantiate(lineEffectPrefab, transform.position, Quaternion.identity) as Transform;
    dogBlockWallLineEffect lineEffectScript = lineEffect.GetComponent<dogBlockWallLineEffect>();
    lineEffectScript.endPositions = new Transform[] { blocks[0].transform, blocks[1].transform };
    lineEffectScript.startColor = lineColor * new Color(1f, 1f, 1f, 0.6f);
    lineEffectScript.endColor = lineColor * new Color(1f, 1f, 1f, 0f);
    lineEffectScript.startLineWidth = 0.3f;
  }
}
