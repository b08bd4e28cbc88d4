// Stands in for the UIToolkit sprite-UI library: placed objects, sprites, buttons and the vertical layout.
// Pixels, origin at the screen's top-left, x to the right and y upward.
using System;
using UnityEngine;

/// <summary>
/// What sprites, texts and layouts share: a position relative to the parent (the screen where there is
/// none), a size, visibility, colour and tweens.
/// </summary>
public class UIObject {
  public UIToolkit toolkit;
  /// <summary>
  /// The top-left corner, or the centre where gameObjectOriginInCenter is set.
  /// </summary>
  public Vector3 position;
  public Vector3 scale = new Vector3(1f, 1f, 1f);
  public Vector3 eulerAngles;
  public Color color = Color.white;
  public bool hidden;
  public UIObject parentUIObject;
  public bool gameObjectOriginInCenter;
  public UIAnchorInfo anchorInfo;
  protected float _frameWidth;
  protected float _frameHeight;

  public virtual float width { get { return _frameWidth * scale.x; } }
  public virtual float height { get { return _frameHeight * scale.y; } }

  public Vector3 screenTopLeft(){
    Vector3 corner = gameObjectOriginInCenter ? position + new Vector3(-width / 2f, height / 2f, 0f) : position;
    return parentUIObject == null ? corner : corner + parentUIObject.screenTopLeft();
  }

  public void positionFromTop(float top){ place(null, null, top, null); }
  public void positionFromBottom(float bottom){ place(null, null, null, bottom); }
  public void positionFromBottom(float bottom, float left){ place(left, null, null, bottom); }
  public void positionFromLeft(float left){ place(left, null, null, null); }
  public void positionFromCenter(float top, float left){ place(null, null, null, null, left, top); }
  public void positionFromTopLeft(float top, float left){ place(left, null, top, null); }
  public void positionFromTopRight(float top, float right){ place(null, right, top, null); }
  public void positionFromBottomLeft(float bottom, float left){ place(left, null, null, bottom); }
  public void positionFromBottomRight(float bottom, float right){ place(null, right, null, bottom); }
  public void positionCenter(){ place(null, null, null, null); }

  /// <summary>
  /// Sets the position outright: each named edge goes that fraction of the parent's size in from the
  /// parent's same edge; an axis with no edge named is centred, then moved right and down by the offsets.
  /// </summary>
  void place(float? left, float? right, float? top, float? bottom, float offsetX = 0f, float offsetY = 0f){
    float parentWidth = parentUIObject == null ? Screen.width : parentUIObject.width;
    float parentHeight = parentUIObject == null ? Screen.height : parentUIObject.height;
    float x = left.HasValue ? left.Value * parentWidth
      : right.HasValue ? parentWidth - width - right.Value * parentWidth
      : (parentWidth - width) / 2f + offsetX * parentWidth;
    float down = top.HasValue ? top.Value * parentHeight
      : bottom.HasValue ? parentHeight - height - bottom.Value * parentHeight
      : (parentHeight - height) / 2f + offsetY * parentHeight;
    position = new Vector3(x, -down, position.z);
    if (gameObjectOriginInCenter){
      position = position + new Vector3(width / 2f, -height / 2f, 0f);
    }
  }

  public UIAnimation alphaTo(float duration, float target, Func<float, float> easing){
    float from = color.a;
    return animate(duration, easing, t => color = new Color(color.r, color.g, color.b, from + (target - from) * t));
  }

  public UIAnimation positionTo(float duration, Vector3 target, Func<float, float> easing){
    Vector3 from = position;
    return animate(duration, easing, t => position = from + (target - from) * t);
  }

  public UIAnimation scaleTo(float duration, Vector3 target, Func<float, float> easing){
    Vector3 from = scale;
    return animate(duration, easing, t => scale = from + (target - from) * t);
  }

  UIAnimation animate(float duration, Func<float, float> easing, Action<float> apply){
    UIAnimation animation = new UIAnimation(duration, easing, apply);
    toolkit.StartCoroutine(animation.run());
    return animation;
  }
}

/// <summary>
/// An image, or an empty frame sized by setSize.
/// </summary>
public class UISprite : UIObject {
  public string image;
  public int depth = 1;

  public UISprite(){
  }

  public UISprite(string image){
    this.image = image;
    setSize(128f, 128f);
  }

  public void setSize(float width, float height){
    _frameWidth = width;
    _frameHeight = height;
  }

  // There is no mesh here: these three have nothing to update.
  public void beginUpdates(){
  }

  public void endUpdates(){
  }

  public void updateTransform(){
  }
}

/// <summary>
/// A sprite that takes touches while it is visible and not disabled.
/// </summary>
public class UIButton : UISprite {
  public bool disabled;
  public event Action<UIButton> onTouchDown;
  public event Action<UIButton> onTouchUp;
  public event Action<UIButton> onTouchUpInside;

  public UIButton(string image) : base(image){
  }

  public static UIButton create(UIToolkit toolkit, string image, string highlightedImage, int x, int y, int depth){
    UIButton button = new UIButton(image);
    button.position = new Vector3(x, y, 0f);
    button.depth = depth;
    toolkit.addSprite(button);
    return button;
  }

  /// <summary>
  /// The point is in pixels from the screen's top-left, y downward.
  /// </summary>
  internal bool contains(float x, float y){
    Vector3 corner = screenTopLeft();
    return x >= corner.x && x <= corner.x + width && -y <= corner.y && -y >= corner.y - height;
  }

  internal void touch(bool down, bool inside){
    if (down){
      onTouchDown?.Invoke(this);
    } else {
      onTouchUp?.Invoke(this);
      if (inside){
        onTouchUpInside?.Invoke(this);
      }
    }
  }
}

/// <summary>
/// A button that rests at its initial scale.
/// </summary>
public class UIZoomButton : UIButton {
  public Vector3 initialScale { set { scale = value; } }

  public UIZoomButton(string image) : base(image){
  }

  public static UIZoomButton create(UIToolkit toolkit, string image, string highlightedImage){
    UIZoomButton button = new UIZoomButton(image);
    toolkit.addSprite(button);
    return button;
  }
}

/// <summary>
/// Only declared: the game holds a field of this type and never makes one.
/// </summary>
public class UIProgressBar : UISprite {
}

/// <summary>
/// Stacks its children top-down with spacing pixels between them; they move with it.
/// </summary>
public class UIVerticalLayout : UIObject {
  int _spacing;
  float _contentWidth;
  float _contentHeight;

  public UIVerticalLayout(int spacing){
    _spacing = spacing;
  }

  public void addChild(UIObject child){
    child.parentUIObject = this;
    if (_contentHeight > 0f){
      _contentHeight += _spacing;
    }
    child.position = new Vector3(0f, -_contentHeight, 0f);
    _contentHeight += child.height;
    _contentWidth = Math.Max(_contentWidth, child.width);
  }

  public void matchSizeToContentSize(){
    _frameWidth = _contentWidth;
    _frameHeight = _contentHeight;
  }
}
