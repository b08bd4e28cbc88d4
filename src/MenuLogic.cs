using UnityEngine;

/// <summary>
/// The Menu scene's start: builds the menu's screens and opens on the achievements, the only one this
/// part of the game holds.
/// </summary>
public class MenuLogic : MonoBehaviour {
  /// <summary>
  /// Set by the race screens before they load the Menu scene, for the menu screens that read them.
  /// </summary>
  public static bool immediateMotoSet;
  public static bool isMainMenuSync;
  public MenuUI _menuUI;
  public AchievementsHUD _achievementsHUD;

  void Start(){
    UIToolkit mainToolkit = new GameObject("UIToolkit").AddComponent<UIToolkit>();
    UIText text = new UIText(mainToolkit);
    _menuUI = gameObject.AddComponent<MenuUI>();
    _achievementsHUD = gameObject.AddComponent<AchievementsHUD>();
    _achievementsHUD._menuLogic = this;
    _achievementsHUD.init(ref text, ref mainToolkit);
    _menuUI.addLayer(2, _achievementsHUD.setVisibility);
    _menuUI.setActiveLayer(2);
  }
}
