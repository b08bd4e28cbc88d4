/*
 * Builds the crash results screen: a title, four text lines for this run's coins and score and for
 * the saved totals in ProgressManager, and restart and change-bike buttons. setParameters fills
 * the texts and, when a new bike is available, starts an endless pulse on the change-bike button.
 * Restart reloads the current scene. Change-bike clears two MenuLogic static flags and loads the
 * Menu scene.
 */
using UnityEngine;
using System.Collections;

public class LoseHUD : MonoBehaviour {
  public GameLogic _gameLogic;
	private UITextInstance _currentCoinsText;
	private UITextInstance _totalCoinsText;
	private UITextInstance _currentScoreText;
	private UITextInstance _highScoreText;
	private UIZoomButton _restartButton;
  private UIZoomButton _changeBikeButton;
  private UITextInstance _bikeCrashedText;
  private float screen_size;

	public void init(ref UIText text, ref UIToolkit mainToolkit){
    screen_size = StoreManager.instance.screen_size;

    _bikeCrashedText = text.addTextInstance("BIKE CRASHED", 0f, 0f);
    _bikeCrashedText.textScale = 1f*screen_size;
    _bikeCrashedText.positionFromTop(0.155f);

		// The four lines use center offsets -0.2, -0.1, 0 and 0.1, which steps them evenly in that
		// order.
		_currentCoinsText = new UITextInstance(text, "COINS:",0f,0f, 1f, 0, Color.white);
    _currentCoinsText.positionFromCenter(-0.2f, 0f);
    _currentCoinsText.textScale = 0.8f*screen_size;

		_totalCoinsText = new UITextInstance(text, "TOTAL COINS:",0f,0f, 1f, 0, Color.white);
    _totalCoinsText.positionFromCenter(-0.1f, 0f);
    _totalCoinsText.textScale = 0.8f*screen_size;

		_currentScoreText = new UITextInstance(text, "SCORE:",0f,0f, 1f, 0, Color.white);
    _currentScoreText.positionFromCenter(0f, 0f);
    _currentScoreText.textScale = 0.8f*screen_size;

		_highScoreText = new UITextInstance(text, "HIGH SCORE:",0f,0f, 1f, 0, Color.white);
    _highScoreText.positionFromCenter(0.1f, 0f);
    _highScoreText.textScale = 0.8f*screen_size;
	
	  _restartButton = UIZoomButton.create(mainToolkit, "btn_restart.png", "btn_restart.png");
    _restartButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _restartButton.scale = new Vector3 (screen_size, screen_size, 1f);
	  _restartButton.positionFromBottom(0.15f,0f);
	  _restartButton.onTouchUpInside += restartButtonClick;

    _changeBikeButton = UIZoomButton.create(mainToolkit, "btn_change.png", "btn_change.png");
    _changeBikeButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _changeBikeButton.scale = new Vector3 (screen_size, screen_size, 1f);
    _changeBikeButton.positionFromBottom(0.05f,0f);
    _changeBikeButton.onTouchUpInside += changeBikeButtonClick;
	}

  /// <summary>
  /// Loops forever. It shrinks the button to 0.9 of screen_size over 0.5 seconds, yielding on that
  /// tween's chain() before growing it back to full size over the same time. Unity stops the
  /// coroutine when the owning object is destroyed, as on a scene load.
  /// </summary>
  IEnumerator pulseChangeBikeButton(){
    while (true){
      UIAnimation ani = _changeBikeButton.scaleTo(0.5f, new Vector3(screen_size * 0.9f, screen_size * 0.9f, screen_size*0.9f), Easing.Linear.easeIn);
      yield return ani.chain();

      ani = _changeBikeButton.scaleTo(0.5f, new Vector3(screen_size * 1f, screen_size * 1f, screen_size), Easing.Linear.easeOut);
      yield return ani.chain();
    }
  }
	
	void restartButtonClick(UIButton sender){
		Application.LoadLevel(Application.loadedLevel);
	}

	void changeBikeButtonClick(UIButton sender){
		MenuLogic.immediateMotoSet = false;
    MenuLogic.isMainMenuSync = false;
    Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Coins and score come from the caller, while the total coins and high score show whatever
	/// ProgressManager holds at the moment of this call.
	/// </summary>
	public void setParameters(int score, int coins, bool newBikeAvailable){
    _currentCoinsText.text = "COINS: "+coins;
    _totalCoinsText.text = "TOTAL COINS: "+ProgressManager._coins;
    _currentScoreText.text = "SCORE: "+score;
    _highScoreText.text = "HIGH SCORE: "+ProgressManager._highScore;
    // Each call with true starts another pulse coroutine, so two such calls run two loops on the
    // same button.
    if (newBikeAvailable){
      Debug.Log ("STARTED");
      StartCoroutine(pulseChangeBikeButton());
    }
	}

	public void setVisibility(bool visible){
		_currentCoinsText.hidden = !visible;
		_totalCoinsText.hidden = !visible;
		_currentScoreText.hidden = !visible;
		_highScoreText.hidden = !visible;
		_restartButton.hidden = !visible;
    _changeBikeButton.hidden = !visible;
    _bikeCrashedText.hidden = !visible;
	}
}
