/*
 * Builds the pause overlay: a title plus resume, restart and main-menu buttons stacked at center
 * offsets -0.1, 0 and 0.1. Resume clears _gameLogic.isPaused, restart reloads the current scene,
 * and main menu sets MenuLogic.isMainMenuSync before loading the Menu scene. setVisibility shows
 * or hides all four elements together.
 */
using UnityEngine;

public class PauseHUD : MonoBehaviour {
  public GameLogic _gameLogic;
	private UIZoomButton _resumeButton;
	private UIZoomButton _restartButton;
	private UIZoomButton _mainMenuButton;
  private UITextInstance _gamePausedText;
  private float screen_size;
	
	public void init(ref UIText text, ref UIToolkit mainToolkit){
    screen_size = StoreManager.instance.screen_size;

    _gamePausedText = text.addTextInstance("GAME PAUSED",0f, 0f);
    _gamePausedText.textScale = 1.0f*screen_size;
    _gamePausedText.positionFromTop(0.125f);

    _resumeButton = UIZoomButton.create(mainToolkit, "btn_resume.png", "btn_resume.png");
    _resumeButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _resumeButton.scale = new Vector3 (screen_size, screen_size, 1f);
    _resumeButton.positionFromCenter(-0.1f, 0f);
    _resumeButton.onTouchUpInside += resumeButtonClick;
	  
    _restartButton = UIZoomButton.create(mainToolkit, "btn_restart.png", "btn_restart.png");
    _restartButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _restartButton.scale = new Vector3 (screen_size, screen_size, 1f);
	  _restartButton.positionFromCenter(0f,0f);
	  _restartButton.onTouchUpInside += restartButtonClick;

    _mainMenuButton = UIZoomButton.create(mainToolkit, "btn_main.png", "btn_main.png");
    _mainMenuButton.initialScale = new Vector3 (screen_size, screen_size, 1f);
    _mainMenuButton.scale = new Vector3 (screen_size, screen_size, 1f);
    _mainMenuButton.positionFromCenter(0.1f,0f);
    _mainMenuButton.onTouchUpInside += mainMenuButtonClick;
	
	}
	
	void resumeButtonClick(UIButton sender){
    _gameLogic.isPaused = false;
	}
	
	/// <summary>
	/// Reloading by loadedLevel restarts whichever scene is running and discards its state.
	/// </summary>
	void restartButtonClick(UIButton sender){
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Unlike the change-bike path in LoseHUD, this sets isMainMenuSync to true and leaves
	/// immediateMotoSet untouched.
	/// </summary>
	void mainMenuButtonClick(UIButton sender){
    MenuLogic.isMainMenuSync = true;
    Application.LoadLevel("Menu");
	}
	
  public void setVisibility(bool visible){
    _gamePausedText.hidden = !visible;
    _resumeButton.hidden = !visible;
    _restartButton.hidden = !visible;
    _mainMenuButton.hidden = !visible;
  }
}
