/*
 * Keeps the game phase as a static string that other scripts compare against, copied each frame
 * into an inspector field.
 */
using UnityEngine;

public class dogGamePhases : MonoBehaviour {

  public static string gamePhase = "Game Start";

  dogGameScript _theGame;
  public string gamePhaseDebug;
  public float levelBeginPauseLength;


//EDITOR STUFF
  void Update()
  {
    gamePhaseDebug = gamePhase;
  }

}
