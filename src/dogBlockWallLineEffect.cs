/*
 * Plays a brief flash along a wall line: each late frame it spans the two end transforms, widens
 * from startLineWidth to six times that and fades from startColor to endColor along the dotSpdUp
 * curve, then destroys itself.
 */
using UnityEngine;

public class dogBlockWallLineEffect : MonoBehaviour {

  dogGameScript _theGame;
  public Transform[] endPositions = new Transform[2];
  public dogBlockWallLine parentLine;
  public LineRenderer lineRend;
  public float startLineWidth;
  public Color startColor;
  public Color endColor;
  float _clock;


	// Use this for initialization
	void Start () 
  {
	  _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
	}
	

  void LateUpdate ()
  {
    if (!(_theGame.inGame)) {Destroy(gameObject);return;}
	  if (_clock < 1f)
    {
      // At three times myTimeDelta the clock reaches 1 after about a third of a second.
      _clock += _theGame.myTimeDelta * 3f;
    } else 
    {
      Destroy(gameObject);
    }

    lineRend.SetPosition(0, endPositions[0].position + Vector3.forward);
    lineRend.SetPosition(1, endPositions[1].position + Vector3.forward);
    float lineWidth = Mathf.Lerp(startLineWidth, startLineWidth * 6f, _theGame.theCurves.dotSpdUp.Evaluate(_clock));
    lineRend.SetWidth(lineWidth, lineWidth);
    Color lineColor = Color.Lerp(startColor, endColor, _theGame.theCurves.dotSpdUp.Evaluate(_clock));
    lineRend.SetColors(lineColor, lineColor);
	}
}
