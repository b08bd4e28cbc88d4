/*
 * Starts the Menu scene with one achievement flag set, checks the eight badges' images, two-column
 * layout and captions, then taps back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Menu scene from its start.
/// </summary>
public class MenuTests {
  [Fact]
  public void achievementsListBadgesByUnlockStateAndBackLeavesForTheMainMenu(){
    string[] labels = { "HIT THE COP", "COLLECT\n500 COINS", "COLLECT\n1000 COINS", "COLLECT\n2000 COINS",
      "FIRST BLOOD", "DRIVE\n100 MILES", "DRIVE\n300 MILES", "TWO MILES\nWITHOUT HIT" };
    // Set before the scene starts so it is read on load; only badge index 2 should show the second
    // image.
    PlayerPrefs.SetInt("achievement2", 1);
    Scene.start("Menu");

    UISprite[] badges = Scene.shown().OfType<UISprite>().Where(sprite => sprite.image.StartsWith("menu_ach")).ToArray();
    Assert.Equal(8, badges.Length);
    for (int i = 0; i < 8; ++i){
      Assert.Equal(i == 2 ? "menu_ach_2.png" : "menu_ach_1.png", badges[i].image);
      Assert.Equal(i < 4 ? 256f : 896f, badges[i].screenTopLeft().x);
      // Rows step down 148 from -74 within each column of four; e.g. i = 5 gives x 896, y -222.
      Assert.Equal(-74f - 148f * (i % 4), badges[i].screenTopLeft().y);
      Assert.Equal(labels[i], Scene.shown().OfType<UITextInstance>().Single(text => text.parentUIObject == badges[i]).text);
    }
    Assert.Contains("ACHIEVEMENTS", Scene.texts());

    Scene.tap(Scene.sprite("btn_back.png"));
    // Back sets the menu's active layer to 1 and leaves nothing drawn.
    Assert.Equal(1, Host.components<MenuLogic>()[0]._menuUI.activeLayer);
    Assert.Empty(Scene.shown());
  }
}
