using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example does, finds what is on screen and touches it.
/// </summary>
static class Scene {
  static Scene(){
    Host.register("Menu", () => new GameObject("MenuLogic").AddComponent<MenuLogic>());
    Host.register("Game", () => new GameObject("GameLogic").AddComponent<GameLogic>());
  }

  public static void start(string name){
    Host.load(name);
    run(1f / 30f);
  }

  public static void run(float seconds){
    for (int frame = 0; frame < Math.Round(seconds * 30f); ++frame){
      Host.frame(1f / 30f);
    }
  }

  public static List<UIObject> shown(){
    return Host.components<UIToolkit>().SelectMany(toolkit => toolkit.drawn).Where(o => !o.hidden).ToList();
  }

  public static List<string> texts(){
    return shown().OfType<UITextInstance>().Select(text => text.text).ToList();
  }

  public static UISprite sprite(string image, int nth = 0){
    return shown().OfType<UISprite>().Where(sprite => sprite.image == image).ElementAt(nth);
  }

  /// <summary>
  /// Presses at the sprite's centre, runs a frame, then releases there and runs another.
  /// </summary>
  public static void tap(UISprite sprite){
    press(sprite);
    release(sprite);
  }

  public static void press(UISprite sprite){
    Vector3 corner = sprite.screenTopLeft();
    Host.press(corner.x + sprite.width / 2f, sprite.height / 2f - corner.y);
    Host.frame(1f / 30f);
  }

  public static void release(UISprite sprite){
    Vector3 corner = sprite.screenTopLeft();
    Host.release(corner.x + sprite.width / 2f, sprite.height / 2f - corner.y);
    Host.frame(1f / 30f);
  }
}
