// Stands in for the Unity engine's API (UnityEngine): only the members that the game's scripts call.
// Unity is not rebuilt here; Host.cs holds the host's part that runs the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  /// <summary>
  /// Base of every component. The host calls its Awake, Start and Update by name, as Unity does.
  /// </summary>
  public class MonoBehaviour {
    public GameObject gameObject;
    internal bool _started;

    public void StartCoroutine(IEnumerator routine){
      Host.startCoroutine(routine);
    }

    internal void call(string method){
      MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (info != null){
        info.Invoke(this, null);
      }
    }
  }

  /// <summary>
  /// An object of the loaded scene, holding its components.
  /// </summary>
  public class GameObject {
    public string name;
    internal List<MonoBehaviour> _components = new List<MonoBehaviour>();

    public GameObject(string name){
      this.name = name;
      Host._objects.Add(this);
    }

    /// <summary>
    /// Awake runs at once; Start waits for the next frame.
    /// </summary>
    public T AddComponent<T>() where T : MonoBehaviour, new(){
      T component = new T();
      component.gameObject = this;
      _components.Add(component);
      component.call("Awake");
      return component;
    }
  }

  /// <summary>
  /// A point or size in pixels.
  /// </summary>
  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z){
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }
  }

  /// <summary>
  /// A colour with its alpha, each from 0 to 1.
  /// </summary>
  public struct Color {
    public float r, g, b, a;
    public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

    public Color(float r, float g, float b, float a){
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }
  }

  /// <summary>
  /// Unity's maths helpers that the scripts call.
  /// </summary>
  public static class Mathf {
    /// <summary>
    /// Halves go to the even number, as in Unity.
    /// </summary>
    public static int RoundToInt(float f){ return (int)Math.Round(f, MidpointRounding.ToEven); }
  }

  /// <summary>
  /// Seconds since the host started, moved on by each frame.
  /// </summary>
  public static class Time {
    public static float time;
  }

  /// <summary>
  /// The screen's size in pixels, set by the host.
  /// </summary>
  public static class Screen {
    public static int width = 1280;
    public static int height = 720;
  }

  /// <summary>
  /// Writes to the console.
  /// </summary>
  public static class Debug {
    public static void Log(object message){ Console.WriteLine(message); }
  }

  /// <summary>
  /// Scene loading: the load is carried out by the host at the end of the frame.
  /// </summary>
  public static class Application {
    public static int loadedLevel { get { return Host._loadedLevel; } }

    public static void LoadLevel(int level){ Host._pendingLevel = level; }

    public static void LoadLevel(string name){ Host._pendingLevel = Host._sceneNames.IndexOf(name); }
  }

  /// <summary>
  /// Whole numbers by key, kept in PlayerPrefs.txt in the working directory: read at the start, written by Save.
  /// </summary>
  public static class PlayerPrefs {
    const string FILE = "PlayerPrefs.txt";
    static Dictionary<string, int> _values = File.Exists(FILE)
      ? File.ReadAllLines(FILE).Select(line => line.Split(' ')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
      : new Dictionary<string, int>();

    public static int GetInt(string key){
      int value;
      return _values.TryGetValue(key, out value) ? value : 0;
    }

    public static void SetInt(string key, int value){ _values[key] = value; }

    public static void Save(){ File.WriteAllLines(FILE, _values.Select(pair => pair.Key + " " + pair.Value)); }
  }
}
