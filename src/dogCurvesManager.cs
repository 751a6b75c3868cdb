/*
 * Holds inspector-authored AnimationCurve fields that other scripts sample with Evaluate to shape
 * timed effects; the shown scripts drive the icon flare from iconFlareUp and the wall line flash
 * from dotSpdUp.
 */
using UnityEngine;

public class dogCurvesManager : MonoBehaviour {

  public AnimationCurve dotBounceCurve;
  public AnimationCurve basicFadeInOut;
  public AnimationCurve playerScaleOut;
  public AnimationCurve playerScaleIn;
  public AnimationCurve textSlideIn;
  public AnimationCurve dotSpdUp;
  public AnimationCurve hill;
  public AnimationCurve particleScale;
  public AnimationCurve dotBorderBounce;
  public AnimationCurve shinkerBounce;
  public AnimationCurve rubberBand;
  public AnimationCurve sineWave;
  public AnimationCurve bombExplode;
  public AnimationCurve iconFlareUp;
  public AnimationCurve slowDownToOne;
  public AnimationCurve slowDownToOneSlower;
  public AnimationCurve starScaleIn;
  public AnimationCurve circleCounterVolume;
}
