/*
 * Serializable bundle of material references reached through the game's matList; the dot materials
 * double as color sources, as when line colors are taken from their color property.
 */
using UnityEngine;

[System.Serializable]
public class dogMaterialList {
  public Material blueDot_mat;
  public Material blueDotIn_mat;
  public Material blueDotPart_mat;
  public Material redDot_mat;
  public Material redDotIn_mat;
  public Material greyDot_mat;
  public Material greyDotIn_mat;
  public Material white_mat;
  public Material whiteOut_mat;
  public Material whiteShadow_mat;
  public Material lightRed_mat;
  public Material lightGrey_mat;
  public Material threshold_mat;
  public Material shadow_mat;
  public Material eyeBlue_mat;
  public Material eyeGrey_mat;
  public Material eyeRed_mat;
  public Material purple_mat;
  public Material dashedLine_mat;
  /// <summary>
  /// Used by both halves of a red-blue dashed line.
  /// </summary>
  public Material dashedLineAlt_mat;
  public Material genericLine_mat;
  public Material safeZone_mat;
  public Material blackish_mat;
  public Material countDownCircle_mat;
  public Material buttonInGame_mat;
  public Material gearButton_mat;
  public Material timerNumbers_mat;
  public Material sixPointStar_mat;
  public Material letterbox_mat;
}
