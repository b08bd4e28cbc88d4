using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Menu list of all eight achievements, with badges chosen by unlock state.
/// </summary>
public class AchievementsHUD : MonoBehaviour {
  public MenuLogic _menuLogic;
  List <UISprite> _achievements;
  List <UITextInstance> _achievementTexts;
  UIVerticalLayout _column1;
  UIVerticalLayout _column2;
  UIZoomButton _backButton;
  UITextInstance _achievementsText;

  public void init(ref UIText text, ref UIToolkit mainToolkit)
  {
    // Spacing of 20 between stacked badges.
    _column1 = new UIVerticalLayout(20);
    _column2 = new UIVerticalLayout(20);

    _achievementsText = text.addTextInstance("ACHIEVEMENTS", 0f, 0f);
    _achievementsText.textScale = 1f;
    _achievementsText.alignMode = UITextAlignMode.Center;
    _achievementsText.positionFromTop(0.075f);

    _achievements = new List <UISprite>();
    _achievementTexts = new List<UITextInstance>();

    // Ids 0–3 go in the left column and 4–7 in the right.
    for (int i = 0; i < 8; ++i){
      UISprite temp = null;
      if (ProgressManager.getAchievementStatus(i)){
        temp = mainToolkit.addSprite("menu_ach_2.png");
      } else {
        temp = mainToolkit.addSprite("menu_ach_1.png");
      }
      if (i < 4){
        _column1.addChild(temp);
      } else {
        _column2.addChild(temp);
      }

      string text2 = string.Empty;
      // These labels must match InGameHUD's pop-up text for the same ids.
      switch (i){
        case 2:
          text2 = "COLLECT\n1000 COINS";
          break;
        case 3:
          text2 = "COLLECT\n2000 COINS";
          break;
        case 1:
          text2 = "COLLECT\n500 COINS";
          break;
        case 5:
          text2 = "DRIVE\n100 MILES";
          break;
        case 6:
          text2 = "DRIVE\n300 MILES";
          break;
        case 4:
          text2 = "FIRST BLOOD";
          break;
        case 0:
          text2 = "HIT THE COP";
          break;
        case 7:
          text2 = "TWO MILES\nWITHOUT HIT";
          break;
      }
      UITextInstance temp2 = text.addTextInstance(text2, 0f, 0f);
      temp2.textScale = 0.75f;
      temp2.alignMode = UITextAlignMode.Center;
      temp2.parentUIObject = temp;
      temp2.positionCenter();

      _achievements.Add(temp);
      _achievementTexts.Add(temp2);
    }

    // Sizing comes after all children are added, so centring uses the full column height.
    _column1.matchSizeToContentSize();
    _column1.positionFromCenter(0f, -0.25f);

    _column2.matchSizeToContentSize();
    _column2.positionFromCenter(0f, 0.25f);

    _backButton = UIZoomButton.create(mainToolkit, "btn_back.png", "btn_back.png");
    _backButton.positionFromBottom(0.05f);
    _backButton.onTouchUpInside += backButtonClick;
  }

  void backButtonClick(UIButton sender){
    _menuLogic._menuUI.setActiveLayer(1);
  }

  /// <summary>
  /// Only the badges and labels are toggled. The layout columns themselves are left as they are.
  /// </summary>
  public void setVisibility(bool visible){
    foreach (UISprite achievement in _achievements){
      achievement.hidden = !visible;
    }
    foreach (UITextInstance text in _achievementTexts){
      text.hidden = !visible;
    }
    _backButton.hidden = !visible;
    _achievementsText.hidden = !visible;
  }
}
