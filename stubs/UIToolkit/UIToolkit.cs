// Stands in for the UIToolkit sprite-UI library: own code written from the game's calls, with blank
// placeholder art (every image a 128 x 128 frame, every character a 20 x 30 glyph at textScale 1).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the sprites and texts drawn on it, and hands the host's touches to its buttons.
/// </summary>
public class UIToolkit : MonoBehaviour {
  public List<UIObject> drawn = new List<UIObject>();
  UIButton _touched;

  public UISprite addSprite(string image){
    return addSprite(new UISprite(image));
  }

  public UISprite addSprite(UISprite sprite){
    sprite.toolkit = this;
    drawn.Add(sprite);
    return sprite;
  }

  /// <summary>
  /// A press goes to the front-most (lowest depth) visible, enabled button under it; the release goes to
  /// that same button, inside when it is still over it.
  /// </summary>
  void Update(){
    foreach (var touch in Host.touches){
      UIButton hit = null;
      foreach (UIObject o in drawn){
        UIButton button = o as UIButton;
        if (button != null && !button.hidden && !button.disabled && button.contains(touch.x, touch.y)
          && (hit == null || button.depth < hit.depth)){
          hit = button;
        }
      }
      if (touch.down){
        _touched = hit;
      }
      if (_touched != null){
        _touched.touch(touch.down, hit == _touched);
      }
      if (!touch.down){
        _touched = null;
      }
    }
  }

  /// <summary>
  /// A line for each visible sprite with an image and each visible text: its top-left corner in pixels
  /// from the screen's top-left, y downward, and its alpha.
  /// </summary>
  public IEnumerable<string> describe(){
    foreach (UIObject o in drawn){
      UISprite sprite = o as UISprite;
      if (o.hidden || sprite != null && sprite.image == null){
        continue;
      }
      Vector3 corner = o.screenTopLeft();
      string what = sprite != null ? sprite.image : "\"" + ((UITextInstance)o).text.Replace("\n", "\\n") + "\"";
      yield return what + " at " + Mathf.RoundToInt(corner.x) + "," + Mathf.RoundToInt(-corner.y) + " alpha " + o.color.a.ToString("0.##");
    }
  }
}

/// <summary>
/// A font on a toolkit that text instances are written with.
/// </summary>
public class UIText {
  public UIToolkit toolkit;

  public UIText(UIToolkit toolkit){
    this.toolkit = toolkit;
  }

  public UITextInstance addTextInstance(string text, float x, float y){
    return new UITextInstance(this, text, x, y, 1f, 1, Color.white);
  }
}

/// <summary>
/// A text drawn on its font's toolkit; its size follows its longest line and its number of lines.
/// </summary>
public class UITextInstance : UIObject {
  public string text;
  public float textScale;
  public UITextAlignMode alignMode;

  public UITextInstance(UIText font, string text, float x, float y, float scale, int depth, Color color){
    this.text = text;
    textScale = scale;
    position = new Vector3(x, y, 0f);
    this.color = color;
    toolkit = font.toolkit;
    toolkit.drawn.Add(this);
  }

  public override float width {
    get {
      int longest = 0;
      foreach (string line in text.Split('\n')){
        longest = System.Math.Max(longest, line.Length);
      }
      return longest * 20f * textScale;
    }
  }

  public override float height { get { return text.Split('\n').Length * 30f * textScale; } }
}
