/*
 * Each test builds the Game scene through the host, drives it with queued touches and timed
 * frames, and checks the screens through the toolkit's sprites and texts. ProgressManager's and
 * MenuLogic's fields are static, so they carry over between tests; each test sets the ones it
 * relies on before starting the scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The Game scene from its start, one test a job of its screens.
/// </summary>
public class GameTests {
  /// <summary>
  /// _helpViewed goes true before the scene loads because GameLogic.Start pauses the game and shows
  /// the tutorial whenever it is false.
  /// </summary>
  static GameLogic startGame(){
    ProgressManager._helpViewed = true;
    Scene.start("Game");
    return Host.components<GameLogic>()[0];
  }

  static bool tutorialShown(){
    return Scene.shown().OfType<UISprite>().Any(sprite => sprite.image == "hud_help_tilt.png");
  }

  [Fact]
  public void tutorialPausesTheFirstRunUntilATapAndIsNotShownAgain(){
    File.Delete("PlayerPrefs.txt");
    // ProgressManager reads PlayerPrefs only once, in its static initializers, so the flag is
    // reset in memory as well as on disk.
    ProgressManager._helpViewed = false;
    Scene.start("Game");
    GameLogic game = Host.components<GameLogic>()[0];
    // The game is paused, yet Start hides the pause screen again straight after, so no "GAME
    // PAUSED" text shows.
    Assert.True(game.isPaused);
    Assert.True(tutorialShown());
    Assert.DoesNotContain("GAME PAUSED", Scene.texts());

    // Host.press and Host.release only queue touches; UIToolkit.Update hands them to the buttons
    // on the next frame.
    Host.press(900f, 100f);
    Host.release(900f, 100f);
    Scene.run(1f / 30f);
    Assert.False(game.isPaused);
    Assert.False(tutorialShown());
    // Saved to the file that the next start of the program reads.
    Assert.Contains("helpViewed 1", File.ReadAllLines("PlayerPrefs.txt"));

    // This start reads _helpViewed from memory, not from the file, so it checks what the tap left
    // in ProgressManager.
    Scene.start("Game");
    Assert.False(Host.components<GameLogic>()[0].isPaused);
    Assert.False(tutorialShown());
  }

  [Fact]
  public void countersShowTheRide(){
    GameLogic game = startGame();
    game._motorcycle.health = 80;
    game._motorcycle.speed = 0.6f;
    game.coinsCollected = 12;
    game.score = 340;
    // One frame lets GameLogic.Update pass these values to the HUD's customUpdate.
    Scene.run(1f / 30f);
    Assert.Contains("HEALTH: 80", Scene.texts());
    Assert.Contains("12", Scene.texts());
    Assert.Contains("340", Scene.texts());
    // A speed of 0.6 is expected to read as "60 mph".
    Assert.Contains("60 mph", Scene.texts());
  }

  [Fact]
  public void nitroAndBrakeAreHeldWhilePressed(){
    GameLogic game = startGame();
    UISprite nitro = Scene.sprite("btn_up_big.png");
    // Both buttons use the same image; the second of them is taken as the brake.
    UISprite brake = Scene.sprite("btn_up_big.png", 1);
    Scene.press(nitro);
    Assert.True(game._motorcycle.nitroEnabled);
    Scene.release(nitro);
    Assert.False(game._motorcycle.nitroEnabled);
    Scene.press(brake);
    Assert.True(game._motorcycle.brake);
    Scene.release(brake);
    Assert.False(game._motorcycle.brake);
  }

  [Fact]
  public void brakeButtonFadesOnlyWhenItsStateFlips(){
    GameLogic game = startGame();
    UISprite brake = Scene.sprite("btn_up_big.png", 1);
    Scene.run(0.2f);
    Assert.Equal(0.7f, brake.color.a, 3);
    game._motorcycle.brakeEnabled = false;
    Scene.run(0.2f);
    Assert.Equal(0.2f, brake.color.a, 3);
    // The alpha is set by hand; it stays at 0.5 because no brakeEnabled change follows to start a
    // fade.
    brake.color = new Color(1f, 1f, 1f, 0.5f);
    Scene.run(0.2f);
    Assert.Equal(0.5f, brake.color.a, 3);
    game._motorcycle.brakeEnabled = true;
    Scene.run(0.2f);
    Assert.Equal(0.7f, brake.color.a, 3);
  }

  [Fact]
  public void achievementPopUpsShowOneAfterAnother(){
    GameLogic game = startGame();
    UISprite popUp = Scene.sprite("menu_ach_1.png");
    game._inGameHUD.activateAchievement(2);
    game._inGameHUD.activateAchievement(5);
    game._inGameHUD.activateAchievement(9);
    Scene.run(1.9f);
    Assert.Equal(12.8f, popUp.position.x, 3);
    // y runs upward from the top, so -144 is 144 pixels down; with ads removed the pop-up sits at
    // -72.
    Assert.Equal(-144f, popUp.position.y, 3);
    Assert.Contains("COLLECT\n1000 COINS", Scene.texts());
    // Timeline: after 1.9 s the first pop-up is in, by 2.5 s it is off screen, and by 4.2 s the
    // second label shows.
    Scene.run(0.6f);
    Assert.True(popUp.position.x < 0f);
    Scene.run(1.4f);
    Assert.Contains("COLLECT\n1000 COINS", Scene.texts());
    Scene.run(0.3f);
    Assert.Contains("DRIVE\n100 MILES", Scene.texts());
    // The third id has no label: once its pop-up is in, it still reads the second's.
    Scene.run(5.8f);
    Assert.Equal(12.8f, popUp.position.x, 3);
    Assert.Contains("DRIVE\n100 MILES", Scene.texts());

    // _adsRemoved is shared by every test, so finally restores it even when an assertion fails.
    ProgressManager._adsRemoved = true;
    try {
      game = startGame();
      game._inGameHUD.activateAchievement(0);
      Scene.run(1.9f);
      Assert.Equal(-72f, Scene.sprite("menu_ach_1.png").position.y, 3);
      Assert.Contains("HIT THE COP", Scene.texts());
    } finally {
      ProgressManager._adsRemoved = false;
    }

    // A frame longer than the pop-up's 4 s still hides it and lets the next one in.
    game = startGame();
    game._inGameHUD.activateAchievement(4);
    game._inGameHUD.activateAchievement(7);
    Scene.run(1f / 30f);
    // Time.time jumps 5 s in one frame; UIAnimation clamps t to 1, so each running tween ends in
    // that frame.
    Host.frame(5f);
    Scene.run(0.1f);
    Assert.Contains("TWO MILES\nWITHOUT HIT", Scene.texts());
  }

  [Fact]
  public void pauseBlocksTheRaceAndLeadsToResumeRestartOrMenu(){
    GameLogic game = startGame();
    Scene.tap(Scene.sprite("btn_pause.png"));
    Assert.True(game.isPaused);
    Assert.Contains("GAME PAUSED", Scene.texts());
    Scene.press(Scene.sprite("btn_up_big.png"));
    Assert.False(game._motorcycle.nitroEnabled);

    Scene.tap(Scene.sprite("btn_resume.png"));
    Assert.False(game.isPaused);
    Assert.DoesNotContain("GAME PAUSED", Scene.texts());

    Scene.tap(Scene.sprite("btn_pause.png"));
    Scene.tap(Scene.sprite("btn_restart.png"));
    // The level index follows the order in which scenes were registered with Host.
    Assert.Equal(1, Application.loadedLevel);
    // Host.load clears every object, so the new scene builds its own GameLogic.
    Assert.NotSame(game, Host.components<GameLogic>()[0]);

    MenuLogic.isMainMenuSync = false;
    // Start waits for the frame after AddComponent, so this frame builds the new scene's HUDs
    // before the pause button is looked up.
    Scene.run(1f / 30f);
    Scene.tap(Scene.sprite("btn_pause.png"));
    Scene.tap(Scene.sprite("btn_main.png"));
    Assert.True(MenuLogic.isMainMenuSync);
    Assert.Equal(0, Application.loadedLevel);
    // Loading the Menu scene cleared the Game scene's objects, leaving one MenuLogic.
    Assert.Single(Host.components<MenuLogic>());
  }

  [Fact]
  public void crashScreenShowsTheRunAndLeadsToRestartOrAnotherBike(){
    ProgressManager._coins = 500;
    ProgressManager._highScore = 900;
    GameLogic game = startGame();
    game._loseHUD.setParameters(340, 12, true);
    game._loseHUD.setVisibility(true);
    Assert.Contains("COINS: 12", Scene.texts());
    Assert.Contains("TOTAL COINS: 500", Scene.texts());
    Assert.Contains("SCORE: 340", Scene.texts());
    Assert.Contains("HIGH SCORE: 900", Scene.texts());

    UISprite changeBike = Scene.sprite("btn_change.png");
    List<float> scales = new List<float>();
    // 36 frames span 1.2 s; the change-bike button is expected to shrink to 0.9 and grow back to
    // 1.
    for (int frame = 0; frame < 36; ++frame){
      Scene.run(1f / 30f);
      scales.Add(changeBike.scale.x);
    }
    int smallest = scales.IndexOf(scales.Min());
    Assert.Equal(0.9f, scales[smallest], 2);
    Assert.Equal(1f, scales.Skip(smallest).Max(), 2);

    Scene.tap(Scene.sprite("btn_restart.png"));
    Assert.Equal(1, Application.loadedLevel);
    Assert.NotSame(game, Host.components<GameLogic>()[0]);

    MenuLogic.immediateMotoSet = true;
    MenuLogic.isMainMenuSync = true;
    Scene.run(1f / 30f);
    // The crash screen is shown directly on the restarted scene's HUD.
    Host.components<GameLogic>()[0]._loseHUD.setVisibility(true);
    Scene.tap(Scene.sprite("btn_change.png"));
    Assert.False(MenuLogic.immediateMotoSet);
    Assert.False(MenuLogic.isMainMenuSync);
    Assert.Equal(0, Application.loadedLevel);
  }
}
