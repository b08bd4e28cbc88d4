/*
 * Builds the help overlay shown over the game: four hint images from the separate tutorial
 * toolkit, and a resume button that covers the whole screen. Tapping anywhere unpauses _gameLogic,
 * records the help as viewed and saves progress. setVisibility shows or hides the button and the
 * images together.
 */
using UnityEngine;

public class TutorialHUD : MonoBehaviour {
  public GameLogic _gameLogic;
  UIButton _resumeButton;
  UISprite _coinsSprite;
  UISprite _scoreSprite;
  UISprite _tiltSprite;
  UISprite _nitroSprite;
  private float screen_size;

  public void init(ref UIText text, ref UIToolkit mainToolkit, ref UIToolkit additionalTutorialToolkit){
    screen_size = StoreManager.instance.screen_size;

    // This uses the same top padding rule as InGameHUD and is added to the two hints placed from
    // the top edge.
    Vector3 padding = new Vector3(0f,0f,0f);
    padding.y = StoreManager.instance.padding*screen_size;

    // All four hints share these all-center anchor settings and a centered game object origin.
    UIAnchorInfo centerAnchor;
    centerAnchor = new UIAnchorInfo();
    centerAnchor.OriginUIxAnchor = UIxAnchor.Center;
    centerAnchor.OriginUIyAnchor = UIyAnchor.Center;
    centerAnchor.ParentUIxAnchor = UIxAnchor.Center;
    centerAnchor.ParentUIyAnchor = UIyAnchor.Center;
    centerAnchor.UIxAnchor = UIxAnchor.Center;
    centerAnchor.UIyAnchor = UIyAnchor.Center;

    _resumeButton = UIButton.create(mainToolkit, "rew_1.png", "rew_1.png", 0, 0, -10);
    // Scaling to ten times the screen-to-button ratio makes the button far larger than the screen,
    // so any tap lands on it. On a 1280 by 720 screen with a 64 by 48 image, the scale is 200 by
    // 150.
    _resumeButton.scale = new Vector3(Screen.width/_resumeButton.width*10f, Screen.height/_resumeButton.height*10f, 1f);
    _resumeButton.positionFromCenter(0, 0);
    _resumeButton.onTouchUpInside += resumeButtonClick;

    _coinsSprite = additionalTutorialToolkit.addSprite("hud_help_coins.png");
    _coinsSprite.scale = new Vector3(0.8f*screen_size, 0.8f*screen_size, 1f);
    _coinsSprite.anchorInfo = centerAnchor;
    _coinsSprite.gameObjectOriginInCenter = true;
    _coinsSprite.beginUpdates();
    // The coin and score hints are turned 90 degrees and, like the top counters in InGameHUD,
    // shifted by the padding.
    _coinsSprite.eulerAngles = new Vector3(0, 0, 90f);
    _coinsSprite.positionFromTopRight(0.05f, 0.17f);
    _coinsSprite.position += padding;
    _coinsSprite.updateTransform();
    _coinsSprite.endUpdates();

    _scoreSprite = additionalTutorialToolkit.addSprite("hud_help_score.png");
    _scoreSprite.scale = new Vector3(0.8f*screen_size, 0.8f*screen_size, 1f);
    _scoreSprite.anchorInfo = centerAnchor;
    _scoreSprite.gameObjectOriginInCenter = true;
    _scoreSprite.beginUpdates();
    _scoreSprite.eulerAngles = new Vector3(0, 0, 90f);
    _scoreSprite.positionFromTopLeft(0.035f, 0.28f);
    _scoreSprite.position += padding;
    _scoreSprite.updateTransform();
    _scoreSprite.endUpdates();

    _tiltSprite = additionalTutorialToolkit.addSprite("hud_help_tilt.png");
    _tiltSprite.scale = new Vector3(0.75f*screen_size, 0.75f*screen_size, 1f);
    _tiltSprite.anchorInfo = centerAnchor;
    _tiltSprite.gameObjectOriginInCenter = true;
    _tiltSprite.beginUpdates();
    _tiltSprite.positionFromCenter(-0.0f, 0f);
    _tiltSprite.updateTransform();
    _tiltSprite.endUpdates();

    _nitroSprite = additionalTutorialToolkit.addSprite("hud_help_nitro.png");
    _nitroSprite.scale = new Vector3(0.8f*screen_size, 0.8f*screen_size, 1f);
    _nitroSprite.anchorInfo = centerAnchor;
    _nitroSprite.gameObjectOriginInCenter = true;
    _nitroSprite.beginUpdates();
    _nitroSprite.positionFromCenter(0.25f, 0f);
    _nitroSprite.updateTransform();
    _nitroSprite.endUpdates();
  }

  /// <summary>
  /// The saved _helpViewed flag is what InGameHUD reads in init; an InGameHUD already built keeps
  /// its earlier value.
  /// </summary>
  void resumeButtonClick(UIButton sender){
    _gameLogic.isPaused = false;
    ProgressManager._helpViewed = true;
    ProgressManager.save();
  }

  public void setVisibility(bool visible){
    _resumeButton.hidden = !visible;
    _coinsSprite.hidden = !visible;
    _scoreSprite.hidden = !visible;
    _tiltSprite.hidden = !visible;
    _nitroSprite.hidden = !visible;
  }
}
