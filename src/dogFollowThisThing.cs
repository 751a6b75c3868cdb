/*
 * Snaps to the followed transform's position each physics step, but only while a level is spawning
 * or in game.
 */
using UnityEngine;

public class dogFollowThisThing : MonoBehaviour {

  public Transform followThis;


  void FixedUpdate ()
  {
    if (dogGamePhases.gamePhase == "Level Spawning" || dogGamePhases.gamePhase == "Level In Game")
    {
      transform.position = followThis.position;
    }
  }
}
