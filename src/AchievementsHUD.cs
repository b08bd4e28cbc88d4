/*
 * Builds a static achievements screen with a centered title, eight badge sprites split four and
 * four into two vertical layouts, a centered caption on each badge, and a back button. init must
 * run before setVisibility, which only flips the hidden flag of the stored badges, captions, title
 * and button. The back button hands control back to _menuLogic's menu UI by switching its active
 * layer.
 */
using UnityEngine;
using System.Collections.Generic;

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
    _column1 = new UIVerticalLayout(20);
    _column2 = new UIVerticalLayout(20);

    _achievementsText = text.addTextInstance("ACHIEVEMENTS", 0f, 0f);
    _achievementsText.textScale = 1f;
    _achievementsText.alignMode = UITextAlignMode.Center;
    _achievementsText.positionFromTop(0.075f);

    _achievements = new List <UISprite>();
    _achievementTexts = new List<UITextInstance>();

    // Indices 0 to 3 fill the first column and 4 to 7 the second, so index 5 is the second badge
    // of the second column.
    for (int i = 0; i < 8; ++i){
      UISprite badge = null;
      // A true status picks menu_ach_2.png, otherwise menu_ach_1.png.
      if (ProgressManager.getAchievementStatus(i)){
        badge = mainToolkit.addSprite("menu_ach_2.png");
      } else {
        badge = mainToolkit.addSprite("menu_ach_1.png");
      }
      if (i < 4){
        _column1.addChild(badge);
      } else {
        _column2.addChild(badge);
      }

      string labelText = string.Empty;
      // The same index-to-caption table appears in InGameHUD.customUpdate, so the two must change
      // together.
      switch (i){
        case 2:
          labelText = "COLLECT\n1000 COINS";
          break;
        case 3:
          labelText = "COLLECT\n2000 COINS";
          break;
        case 1:
          labelText = "COLLECT\n500 COINS";
          break;
        case 5:
          labelText = "DRIVE\n100 MILES";
          break;
        case 6:
          labelText = "DRIVE\n300 MILES";
          break;
        case 4:
          labelText = "FIRST BLOOD";
          break;
        case 0:
          labelText = "HIT THE COP";
          break;
        case 7:
          labelText = "TWO MILES\nWITHOUT HIT";
          break;
      }
      UITextInstance label = text.addTextInstance(labelText, 0f, 0f);
      label.textScale = 0.75f;
      label.alignMode = UITextAlignMode.Center;
      // Parenting the caption to the badge before positionCenter centers it on that badge.
      label.parentUIObject = badge;
      label.positionCenter();

      _achievements.Add(badge);
      _achievementTexts.Add(label);
    }

    // Each column is sized to its content before it is centered, so the two columns sit
    // symmetrically at offsets -0.25 and 0.25.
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
