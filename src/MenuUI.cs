using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The menu's screens by layer number: the active layer's screen shows and the others hide.
/// </summary>
public class MenuUI : MonoBehaviour {
  public int activeLayer;
  Dictionary<int, Action<bool>> _layers = new Dictionary<int, Action<bool>>();

  public void addLayer(int layer, Action<bool> setVisibility){
    _layers[layer] = setVisibility;
  }

  public void setActiveLayer(int layer){
    activeLayer = layer;
    foreach (KeyValuePair<int, Action<bool>> pair in _layers){
      pair.Value(pair.Key == layer);
    }
  }
}
