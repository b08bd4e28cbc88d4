// Stands in for the Unity player that hosts the scripts: scenes, frames, coroutines and touches.
// Stand-in only: none of these calls is Unity API, they are what the example and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  /// <summary>
  /// Builds scenes by name (the build index is the order of registration), runs frames and queues touches.
  /// </summary>
  public static class Host {
    internal static List<string> _sceneNames = new List<string>();
    static List<Action> _sceneBuilds = new List<Action>();
    internal static List<GameObject> _objects = new List<GameObject>();
    static List<Stack<IEnumerator>> _coroutines = new List<Stack<IEnumerator>>();
    internal static int _loadedLevel;
    internal static int _pendingLevel = -1;

    /// <summary>
    /// The touches of this frame: pixel points from the top-left, y downward; down is a press, else a release.
    /// </summary>
    internal static List<(bool down, float x, float y)> touches = new List<(bool, float, float)>();

    public static void register(string name, Action build){
      _sceneNames.Add(name);
      _sceneBuilds.Add(build);
    }

    /// <summary>
    /// Destroys every object of the scene, with its components and coroutines, and builds the named one.
    /// </summary>
    public static void load(string name){ load(_sceneNames.IndexOf(name)); }

    static void load(int level){
      _objects.Clear();
      _coroutines.Clear();
      _loadedLevel = level;
      _sceneBuilds[level]();
    }

    public static void press(float x, float y){ touches.Add((true, x, y)); }

    public static void release(float x, float y){ touches.Add((false, x, y)); }

    /// <summary>
    /// Moves time on, starts and updates the components, resumes the coroutines in the order they were
    /// started, then carries out a LoadLevel asked for in the frame.
    /// </summary>
    public static void frame(float seconds){
      Time.time += seconds;
      foreach (MonoBehaviour component in _objects.SelectMany(o => o._components).ToList()){
        if (!component._started){
          component._started = true;
          component.call("Start");
        }
        component.call("Update");
      }
      int count = _coroutines.Count;
      for (int i = 0; i < count; ++i){
        step(_coroutines[i]);
      }
      _coroutines.RemoveAll(routine => routine.Count == 0);
      touches.Clear();
      if (_pendingLevel >= 0){
        int level = _pendingLevel;
        _pendingLevel = -1;
        load(level);
      }
    }

    /// <summary>
    /// The components of a type in the loaded scene, in the order they were added.
    /// </summary>
    public static List<T> components<T>() where T : MonoBehaviour {
      return _objects.SelectMany(o => o._components).OfType<T>().ToList();
    }

    internal static void startCoroutine(IEnumerator routine){
      Stack<IEnumerator> stack = new Stack<IEnumerator>();
      stack.Push(routine);
      _coroutines.Add(stack);
      step(stack);
    }

    /// <summary>
    /// Runs a coroutine to its next yield. One that yields an IEnumerator waits for that one to end.
    /// </summary>
    static void step(Stack<IEnumerator> stack){
      while (stack.Count > 0){
        if (!stack.Peek().MoveNext()){
          stack.Pop();
        } else if (stack.Peek().Current is IEnumerator inner){
          stack.Push(inner);
        } else {
          return;
        }
      }
    }
  }
}
