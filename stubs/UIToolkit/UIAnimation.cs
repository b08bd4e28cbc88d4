// Stands in for the UIToolkit sprite-UI library: tweens, easing curves, relative placement and anchors.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween from the current value to a target over a duration of Time.time, run as a toolkit coroutine.
/// </summary>
public class UIAnimation {
  float _start = Time.time;
  float _duration;
  Func<float, float> _easing;
  Action<float> _apply;
  bool _done;

  public UIAnimation(float duration, Func<float, float> easing, Action<float> apply){
    _duration = duration;
    _easing = easing;
    _apply = apply;
  }

  public IEnumerator run(){
    while (true){
      float t = Math.Min(1f, (Time.time - _start) / _duration);
      _apply(_easing(t));
      if (t >= 1f){
        break;
      }
      yield return null;
    }
    _done = true;
  }

  /// <summary>
  /// Yielded by a coroutine to wait for this tween's end.
  /// </summary>
  public IEnumerator chain(){
    while (!_done){
      yield return null;
    }
  }
}

/// <summary>
/// Curves from 0 to 1 over t from 0 to 1.
/// </summary>
public static class Easing {
  public static class Linear {
    public static float easeIn(float t){ return t; }
    public static float easeOut(float t){ return t; }
  }

  public static class Sinusoidal {
    public static float easeInOut(float t){ return (1f - (float)Math.Cos(Math.PI * t)) / 2f; }
  }

  public static class Quartic {
    public static float easeInOut(float t){ return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * (float)Math.Pow(1f - t, 4); }
  }
}

/// <summary>
/// Pixel offsets from a screen anchor; y runs upward from the top.
/// </summary>
public static class UIRelative {
  public static float xPercentFrom(UIxAnchor anchor, float width, float percent){
    return (anchor == UIxAnchor.Right ? width : anchor == UIxAnchor.Center ? width / 2f : 0f) + percent * width;
  }

  public static float yPercentFrom(UIyAnchor anchor, float height, float percent){
    return (anchor == UIyAnchor.Bottom ? -height : anchor == UIyAnchor.Center ? -height / 2f : 0f) + percent * height;
  }
}

/// <summary>
/// Anchors of an object, its origin and its parent; kept as set.
/// </summary>
public class UIAnchorInfo {
  public UIxAnchor OriginUIxAnchor;
  public UIyAnchor OriginUIyAnchor;
  public UIxAnchor ParentUIxAnchor;
  public UIyAnchor ParentUIyAnchor;
  public UIxAnchor UIxAnchor;
  public UIyAnchor UIyAnchor;
}

public enum UIxAnchor { Left, Right, Center }

public enum UIyAnchor { Top, Bottom, Center }

public enum UITextAlignMode { Left, Center, Right }
