using UnityEngine;

/// <summary>
/// Holds the screen scale and the top padding that the HUDs lay out with. The HUD sizes are drawn for a
/// 1280 x 720 screen.
/// </summary>
public class StoreManager : MonoBehaviour {
  public static StoreManager instance;
  public float screen_size;
  /// <summary>
  /// Offset added to the top-anchored HUD items.
  /// </summary>
  public float padding;

  void Awake(){
    instance = this;
    screen_size = Screen.height / 720f;
  }
}
