/*
 * Chooses the active color palette and remembers it per player. Awake loads the saved index from
 * PlayerPrefs, SwitchToPalette maps indices 1 to 9 onto the inspector color arrays and saves the
 * choice, and GrabColorPalette returns an array for an index without changing the active one.
 * Palette display names come from TranslatePaletteNames, hard-coded in English or fetched from the
 * translation manager.
 */
using UnityEngine;

public class dogColorManager : MonoBehaviour {

  /// <summary>
  /// Both managers must sit on this same game object.
  /// </summary>
  dogUIManager _uiManager;
  dogTranslationManager _translationManager;
  public int startPalette;
  /// <summary>
  /// Each palette holds a single white entry until it is filled in the inspector.
  /// </summary>
  public Color[] jimmysColors = new Color[] { Color.white };
  public Color[] retroChemColors = new Color[] { Color.white };
  public Color[] zyngaColors = new Color[] { Color.white };
  public Color[] architectColors = new Color[] { Color.white };
  public Color[] emoKidColors = new Color[] { Color.white };
  public Color[] retroChem2Colors = new Color[] { Color.white };
  public Color[] cgaColors = new Color[] { Color.white };
  public Color[] petri = new Color[] { Color.white };
  public Color[] greenAndBrownColors = new Color[] {Color.white};
  public Color[] primaryColors = new Color[] {Color.white};
  public Color[] giantGoldfishColors = new Color[] {Color.white};
  public Color[] nightTimeColors = new Color[] {Color.white};
  public Color[] greenGlowColors = new Color[] {Color.white};
  public Color[] palette;

  public int[] paletteUnlockGoals;
  public string[] paletteNames;

  void Awake () {
    _uiManager = GetComponent<dogUIManager>();
    _translationManager = GetComponent<dogTranslationManager>();

    // The key is playerID followed by Palette; a missing key reads as 0, which becomes palette 1.
    startPalette = PlayerPrefs.GetInt(_uiManager.playerID + "Palette");
    if (startPalette == 0) {startPalette = 1;}

    // Nine goals, one per palette, rising by 17 from 0.
    paletteUnlockGoals = new int[] {0, 17, 34, 51, 68, 85, 102, 119, 136};
    SwitchToPalette(startPalette);

      

  }

  public void SwitchToPalette(int n)
  {
    if (n == 1) //Retro Chem
    {
      palette = retroChem2Colors;
    } else if (n == 2) //Zynga
    {
      palette = zyngaColors;
    } else if (n == 3) //CGA
    {
      palette = cgaColors;
    } else if (n == 4) //Green and Brown
    {
      palette = greenAndBrownColors;
    } else if (n == 5) //Emo Kid
    {
      palette = emoKidColors;
    } else if (n == 6) //Green Glow
    {
      palette = greenGlowColors;
    } else if (n == 7) //Architect
    {
      palette = architectColors;
    } else if (n == 8) //Petri Dish
    {
      palette = petri;
    } else if (n == 9)
    {
      palette = nightTimeColors;
    } else {
      // Any other index, 0 and negatives included, falls back to palette 1, and 1 is what gets
      // saved.
      n = 1;
      palette = retroChem2Colors;
    }

    // Saved on every switch, including the one made in Awake.
    PlayerPrefs.SetInt(_uiManager.playerID + "Palette", n);
  }

  public Color[] GrabColorPalette(int n)
  {
    if (n == 1) //Retro Chem
    {
      return retroChem2Colors;
    } else if (n == 2) //Zynga
    {
      return zyngaColors;
    } else if (n == 3) //CGA
    {
      return cgaColors;
    } else if (n == 4) //Green and Brown
    {
      return greenAndBrownColors;
    } else if (n == 5) //Emo Kid
    {
      return emoKidColors;
    } else if (n == 6) //Green Glow
    {
      return greenGlowColors;
    } else if (n == 7) //Architect
    {
      return architectColors;
    } else if (n == 8) //Petri Dish
    {
      return petri;
    } else if (n == 9)
    {
      return nightTimeColors;
    }

    // Unknown indices return whichever palette is active instead of a fixed fallback.
    return palette;
  }

  public void TranslatePaletteNames(dogWhichLanguage translateTo)
  {
    // The language comes from the translation manager, so the nine names follow its current
    // setting.
    if (_translationManager.language == dogWhichLanguage.English)
    {
      paletteNames = new string[] { "Old Faithful", "Fire & Ice", "Neon Lights", "Forest", "Wind Chill", "Radiant", "Hank", "Fever Dream", "Night Time"};
    } else {
      // Non-English names are looked up one key at a time in the same order as the English list.
      paletteNames = new string[] { _translationManager.ReturnTranslatedText(dogText.OldFaithful, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.FireAndIce, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.NeonLights, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.Forest, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.WindChill, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.Radiant, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.Hank, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.FeverDream, _translationManager.language),
                                  _translationManager.ReturnTranslatedText(dogText.NightTime, _translationManager.language)
      };
    }
  }
}
