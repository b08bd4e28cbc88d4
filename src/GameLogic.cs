using UnityEngine;

/// <summary>
/// The Game scene's start: builds the race screens, shows the first-run tutorial, and shows the pause
/// screen and blocks the race HUD while the game is paused.
/// </summary>
public class GameLogic : MonoBehaviour {
  public Motorcycle _motorcycle;
  public int coinsCollected;
  public int score;
  public InGameHUD _inGameHUD;
  public PauseHUD _pauseHUD;
  public LoseHUD _loseHUD;
  public TutorialHUD _tutorialHUD;
  private bool _isPaused;

  /// <summary>
  /// Unpausing also hides the tutorial.
  /// </summary>
  public bool isPaused {
    get { return _isPaused; }
    set {
      _isPaused = value;
      _inGameHUD.setActivity(!value);
      _pauseHUD.setVisibility(value);
      if (!value){
        _tutorialHUD.setVisibility(false);
      }
    }
  }

  void Start(){
    gameObject.AddComponent<StoreManager>();
    _motorcycle = gameObject.AddComponent<Motorcycle>();
    UIToolkit mainToolkit = new GameObject("UIToolkit").AddComponent<UIToolkit>();
    UIToolkit tutorialToolkit = new GameObject("TutorialToolkit").AddComponent<UIToolkit>();
    UIText text = new UIText(mainToolkit);

    _inGameHUD = gameObject.AddComponent<InGameHUD>();
    _inGameHUD._gameLogic = this;
    _inGameHUD.init(ref text, ref mainToolkit);
    _pauseHUD = gameObject.AddComponent<PauseHUD>();
    _pauseHUD._gameLogic = this;
    _pauseHUD.init(ref text, ref mainToolkit);
    _loseHUD = gameObject.AddComponent<LoseHUD>();
    _loseHUD._gameLogic = this;
    _loseHUD.init(ref text, ref mainToolkit);
    _tutorialHUD = gameObject.AddComponent<TutorialHUD>();
    _tutorialHUD._gameLogic = this;
    _tutorialHUD.init(ref text, ref mainToolkit, ref tutorialToolkit);

    _inGameHUD.setVisibility(true);
    _loseHUD.setVisibility(false);
    // The tutorial pauses the game with no pause screen under it.
    isPaused = !ProgressManager._helpViewed;
    _pauseHUD.setVisibility(false);
    _tutorialHUD.setVisibility(isPaused);
  }

  void Update(){
    _inGameHUD.customUpdate(_motorcycle.health, coinsCollected, score, _motorcycle.speed, _motorcycle.brakeEnabled);
  }
}
