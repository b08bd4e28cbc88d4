/*
 * Builds and drives the in-game overlay: health, score, coin and speed readouts, pause, nitro and
 * brake buttons, and a sliding achievement banner. Button touch handlers write straight to
 * _gameLogic, setting the motorcycle's brake and nitroEnabled flags while a button is held and
 * isPaused on a pause tap. customUpdate is called with the current game values. It rewrites every
 * readout, fades the brake button when braking is unavailable, and steps the banner through a
 * queue that activateAchievement fills. init must run before any other member, since all of them
 * use the sprites and the queue it creates.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameHUD : MonoBehaviour {
  public static Vector3 INITIAL_ACHIEVEMENT_POSITION;

  /* Variables */

  public GameLogic _gameLogic;
  private UISprite _healthBarBackground;
  private UIProgressBar _healthBar;
  private UISprite _healthBarContainer;
  private UISprite _scoreContainer;
  private UITextInstance _scoreText;
  private UISprite _coinsContainer;
  private UISprite _coinSprite;
  private UITextInstance _coinsText;
  private UISprite _healthContainer;
  private UITextInstance _healthText;
  private UITextInstance _cameraPos;
  private UIZoomButton _pauseButton;
  private UIZoomButton _nitroButton;
  private UIZoomButton _brakeButton;
  private bool _brakeButtonDisabled;
  private UISprite _speedometer;
  private UISprite _speedometerArrow;
  private float _speedometerArrowRotation;
  private Vector3 _speedometerArrowEuler;
  private UITextInstance _speedText;
  private bool _achievementIsShown;
  private bool _achievementIsLocked;
  private float _achievementEnabledTime;
  private UISprite _achievementBackground;
  private UITextInstance _achievementText;
  private List <int>_achievementQueue;
  private bool helpViewed;
  private float screen_size;

  /* Functions */

  public void init(ref UIText text, ref UIToolkit mainToolkit){
    screen_size = StoreManager.instance.screen_size;
    helpViewed = ProgressManager._helpViewed;

    // This vertical offset is added to the elements placed from the top edge; the health readout,
    // placed from the bottom, does not get it.
    Vector3 padding = new Vector3(0f,0f,0f);
    padding.y = StoreManager.instance.padding*screen_size;

	  _healthContainer = new UISprite();
    mainToolkit.addSprite(_healthContainer);
	  _healthContainer.setSize(100f,60f);
	  _healthText = text.addTextInstance("0", 0f, 0f);
    _healthText.textScale = 0.75f*screen_size;
    _healthText.parentUIObject = _healthContainer;
    _healthText.positionFromLeft (0f);
    _healthContainer.positionFromBottomLeft(0f,0.03f);

    _scoreContainer = new UISprite();
	  mainToolkit.addSprite(_scoreContainer);
    _scoreContainer.setSize (100f, 60f);
    _scoreText = text.addTextInstance("0", 0f, 0f);
    _scoreText.textScale = 0.75f*screen_size;
    _scoreText.parentUIObject = _scoreContainer;
    _scoreText.positionFromLeft (0f);
	  _scoreContainer.positionFromTopLeft (0.01f, 0.15f);
    _scoreContainer.position = _scoreContainer.position + padding;

    _coinsContainer = new UISprite();
    mainToolkit.addSprite(_coinsContainer);
	  _coinsContainer.setSize (100f, 60f);
    _coinsText = text.addTextInstance("0", 0f, 0f);
    _coinsText.textScale = 0.75f*screen_size;
    _coinsText.parentUIObject = _coinsContainer;
    _coinsText.positionFromLeft (0f);
	  _coinsContainer.positionFromTopLeft (0.01f, 0.55f);
    _coinsContainer.position = _coinsContainer.position + padding;
    _coinSprite = mainToolkit.addSprite("hud_coin.png");
    _coinSprite.scale = new Vector3 (screen_size, screen_size, 1f);
    // The coin icon sits 65 units times screen_size to the left of the coin count, at the same
    // height; with screen_size 2 that is 130 units.
    _coinSprite.position = 
      new Vector3 (_coinsContainer.position.x - 65f*screen_size, _coinsContainer.position.y, _coinsContainer.position.z);
	  
	  _nitroButton = UIZoomButton.create(mainToolkit, "btn_up_big.png", "btn_up_big.png");
    _nitroButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _nitroButton.scale = new Vector3 (screen_size, screen_size, 1f);
    _nitroButton.positionFromBottomRight(0.1f,0.1f);
	  _nitroButton.onTouchDown += nitroButtonDown;
    _nitroButton.onTouchUp += nitroButtonUp;
    _nitroButton.color = new Color(1f, 1f, 1f, 0.7f);

	  _brakeButton = UIZoomButton.create(mainToolkit, "btn_up_big.png", "btn_up_big.png");
    // The brake button reuses the nitro arrow image turned 180 degrees.
    _brakeButton.eulerAngles = new Vector3(0f, 0f, 180f);
	  _brakeButton.onTouchDown += brakeButtonDown;
	  _brakeButton.onTouchUp += brakeButtonUp;
	  
	  _pauseButton = UIZoomButton.create(mainToolkit, "btn_pause.png", "btn_pause.png");
    _pauseButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _pauseButton.scale = new Vector3 (screen_size, screen_size, 1f);
    _pauseButton.positionFromTopLeft(0.01f,0.01f);
	  _pauseButton.onTouchUpInside += pauseButtonClick;
    _pauseButton.position = _pauseButton.position + padding;

    _speedText = new UITextInstance(text, "0",0f,0f, 0.65f, 0, Color.white);
    _speedText.textScale = 0.75f*screen_size;
	  _speedText.positionFromBottomLeft(0.1f,0.03f);

	  _achievementBackground = mainToolkit.addSprite("menu_ach_1.png");
    _achievementBackground.scale = new Vector3 (screen_size, screen_size, 1f);
	  // A left offset of -1 starts the banner a full screen width to the left, off screen;
	  // customUpdate slides it in and back out.
	  _achievementBackground.positionFromTopLeft(0.1f,-1f);
    _achievementBackground.position = _achievementBackground.position + padding;

    _achievementText = new UITextInstance(text, "achievement", 0f, 0f, 0.75f, 0, Color.white);
    _achievementText.parentUIObject = _achievementBackground;
    _achievementText.alignMode = UITextAlignMode.Center;
    _achievementText.positionCenter();
	  
	  // Fading to zero alpha over 0.1 seconds leaves the banner invisible until the first
	  // achievement is shown.
	  _achievementBackground.alphaTo(0.1f, 0f, Easing.Sinusoidal.easeInOut);
	  _achievementText.alphaTo(0.1f, 0f, Easing.Sinusoidal.easeInOut);
	  
	  _achievementQueue = new List<int>();

    // These final settings replace the nitro button's earlier initialScale and position; the brake
    // button's 0.5 scale is not multiplied by screen_size.
    _nitroButton.initialScale = new Vector3 (0.75f*screen_size, 0.75f*screen_size, 0.75f*screen_size);
    _nitroButton.positionFromBottomRight(0.03f,0.033f);

    _brakeButton.initialScale = new Vector3 (0.5f, 0.5f, 0.5f);
    _brakeButton.positionFromBottomRight(-0.5f,-0.5f);
  }

  /// <summary>
  /// Indices are only queued here; customUpdate shows them one at a time in arrival order, and a
  /// repeated index is shown again.
  /// </summary>
  public void activateAchievement(int achievement){
    _achievementQueue.Add(achievement);
  }

  void brakeButtonDown(UIButton sender){
    _gameLogic._motorcycle.brake = true;
  }

  void brakeButtonUp(UIButton sender){
    _gameLogic._motorcycle.brake = false;
  }

  void nitroButtonUp(UIButton sender){
    _gameLogic._motorcycle.nitroEnabled = false;
  }

  void nitroButtonDown(UIButton sender){
    _gameLogic._motorcycle.nitroEnabled = true;
  }

  void pauseButtonClick(UIButton sender){
    _gameLogic.isPaused = true;
  }

  public void customUpdate(int motorcycleHealth, int coinsCollected, int score, float motorcycleSpeed, bool motorcycleBrakeEnabled){
    _healthText.text = "HEALTH: "+motorcycleHealth.ToString();
    _scoreText.text = "" + score;
    _coinsText.text = "" + coinsCollected;
    // Speed is multiplied by 100000 × 0.00125 × 0.8, that is by 100, then rounded: a speed of
    // 0.456 shows as 46 mph.
    _speedText.text = Mathf.RoundToInt (motorcycleSpeed * 100000f * 0.00125f * 0.8f).ToString() + " mph";

    // _brakeButtonDisabled remembers the current fade, so an alpha tween starts only when brake
    // availability changes and not on every call. Unavailable fades the button to 0.2; available
    // brings it back to 0.7.
    if (!motorcycleBrakeEnabled && !_brakeButtonDisabled){
      _brakeButtonDisabled = true;
      _brakeButton.alphaTo(0.1f, 0.2f, Easing.Sinusoidal.easeInOut);
    } else if (motorcycleBrakeEnabled && _brakeButtonDisabled){
      _brakeButtonDisabled = false;
      _brakeButton.alphaTo(0.1f, 0.7f, Easing.Sinusoidal.easeInOut);
    }

    // The locked flag stops a new banner from starting until the previous one has finished its
    // full cycle, not merely faded.
    if (_achievementQueue.Count > 0 && !_achievementIsShown && !_achievementIsLocked){
      _achievementIsShown = true;
      _achievementIsLocked = true;
      int achievement = _achievementQueue[0];
      _achievementQueue.RemoveAt(0);

      // Same captions as AchievementsHUD; an index outside 0 to 7 leaves the previous caption in
      // place.
      switch (achievement){
        case 2:
          _achievementText.text = "COLLECT\n1000 COINS";
          break;
        case 3:
          _achievementText.text = "COLLECT\n2000 COINS";
          break;
        case 1:
          _achievementText.text = "COLLECT\n500 COINS";
          break;
        case 5:
          _achievementText.text = "DRIVE\n100 MILES";
          break;
        case 6:
          _achievementText.text = "DRIVE\n300 MILES";
          break;
        case 4:
          _achievementText.text = "FIRST BLOOD";
          break;
        case 0:
          _achievementText.text = "HIT THE COP";
          break;
        case 7:
          _achievementText.text = "TWO MILES\nWITHOUT HIT";
          break;
      }
      // Re-centering after the text change keeps the caption centered on the banner.
      _achievementText.positionCenter();

      _achievementBackground.alphaTo(3f, 1f, Easing.Sinusoidal.easeInOut);
      _achievementText.alphaTo(3f, 1f, Easing.Sinusoidal.easeInOut);
      // The banner stops at -0.2 rather than -0.1 only when ads are not removed and helpViewed is
      // set. helpViewed was read once in init, so a tutorial finished after init does not change
      // this.
      if (!ProgressManager._adsRemoved && helpViewed){
        _achievementBackground.positionTo(1.5f, new Vector3( 
          UIRelative.xPercentFrom (0, Screen.width, 0.01f), 
          UIRelative.yPercentFrom (0, Screen.height, -0.2f), 
          1), 
           Easing.Quartic.easeInOut);
      } else {
        _achievementBackground.positionTo(1.5f, new Vector3( 
          UIRelative.xPercentFrom (0, Screen.width, 0.01f), 
          UIRelative.yPercentFrom (0, Screen.height, -0.1f), 
          1), 
           Easing.Quartic.easeInOut);
      }
      // This start time drives both later checks: hiding at 2 seconds and releasing the lock at 4.
      _achievementEnabledTime = Time.time;
      Debug.Log ("START");
    }

    // Hiding starts 2 seconds after the banner began. The banner fades over 1 second while sliding
    // one screen width left, off screen.
    if (_achievementIsLocked 
      && _achievementIsShown
      && (Time.time - _achievementEnabledTime >= 2f) 
      ){
      _achievementIsShown = false;
      _achievementBackground.alphaTo(1f, 0f, Easing.Sinusoidal.easeInOut);
      _achievementText.alphaTo(1f, 0f, Easing.Sinusoidal.easeInOut);

      if (!ProgressManager._adsRemoved && helpViewed){
        _achievementBackground.positionTo(1.5f, new Vector3( 
          UIRelative.xPercentFrom (0, Screen.width, -1f), 
          UIRelative.yPercentFrom (0, Screen.height, -0.2f), 
          1), 
           Easing.Quartic.easeInOut);
      } else {
        _achievementBackground.positionTo(1.5f, new Vector3( 
          UIRelative.xPercentFrom (0, Screen.width, -1f), 
          UIRelative.yPercentFrom (0, Screen.height, -0.1f), 
          1), 
           Easing.Quartic.easeInOut);
      }

      Debug.Log ("HIDE");
    } else if (_achievementIsLocked 
      && !_achievementIsShown
      && Time.time - _achievementEnabledTime >= 4f
      ){
      // This branch is reached 4 seconds after the start, once the banner is hidden; clearing the
      // lock lets the next queued index show on a later call. Timing is only checked when
      // customUpdate runs.
      _achievementIsLocked = false;
      _achievementEnabledTime = 0;
      Debug.Log ("NEXT");
    }
  }

  /// <summary>
  /// Blocks touches on the three buttons without hiding them.
  /// </summary>
  public void setActivity(bool active){
    _brakeButton.disabled = !active;
    _nitroButton.disabled = !active;
    _pauseButton.disabled = !active;
  }

  public void setVisibility(bool visible){
    _brakeButton.hidden = !visible;
    _nitroButton.hidden = !visible;
    _achievementBackground.hidden = !visible;
    _achievementText.hidden = !visible;
    _pauseButton.hidden = !visible;
    _scoreText.hidden = !visible;
    _coinsText.hidden = !visible;
    _coinSprite.hidden = !visible;
    _speedText.hidden = !visible;
    _healthContainer.hidden = !visible;
	  _healthText.hidden = !visible;
    // Showing the HUD forces the brake button into its faded 0.2 state and marks it disabled, so
    // the next customUpdate with braking available fades it up to 0.7.
    if (visible){
      _brakeButtonDisabled = true;
      _brakeButton.color = new Color (1f, 1f, 1f, 0.2f);
    }
  }
}
