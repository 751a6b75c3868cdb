/*
 * Serializable bundle of prefab transforms, grouped under inspector headers, that scripts clone
 * with Instantiate and cast back to Transform.
 */
using UnityEngine;

[System.Serializable]
public class dogPrefabList {
  [Header("Dots")]
  public Transform dotPrefab;
  [Header("Dot effects")]
  public Transform dotArrowPrefab;
  public Transform dotCirclePrefab;
  public Transform lockedDotPrefab;
  public Transform glassDotPrefab;
  public Transform dotEyePrefab;
  public Transform bulletPrefab;
  public Transform bombBlobPrefab;
  public Transform dotMeshDummiesPrefab;
  public Transform repulserEffect;
  public Transform dotTrailPrefab;
  [Header("Particles")]
  public Transform pointParticlePrefab;
  public Transform particleBurstPrefab;
  public Transform burstParticlePrefab;
  public Transform safetyDeactivateEffectPrefab;
  [Header("Item stuff")]
  public Transform itemHourglassPrefab;
  [Header("Icons")]
  public Transform redBlue_iconPrefab;
  public Transform wall_iconPrefab;
  public Transform circle_iconPrefab;
  public Transform redDot_iconPrefab;
  [Header("General")]
  public Transform frozenBorderPrefab;
  public Transform levelNumCanvasPrefab;
  public Transform dashedLinePrefab;
  /// <summary>
  /// Cloned by a master mobile-wall block at its pair's midpoint; it needs a BoxCollider2D,
  /// LineRenderer, Renderer and dogBlockWallLine.
  /// </summary>
  public Transform wallLinePrefab;
  public Transform thresholdCopyPrefab;
  [Header("UI")]
  public Transform levelDotPrefab;
}
