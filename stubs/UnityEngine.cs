/*
 * Stand-in for the Unity engine, which is not rebuilt here: the members that the scripts call,
 * and what a host needs to play the engine's part. Objects are plain .NET objects, Destroy only
 * marks them, and the host steps each frame with Time.step, which runs what is updated per frame.
 */
using System;

namespace UnityEngine {
  [AttributeUsage(AttributeTargets.Field)]
  public class SerializeField : Attribute { }

  public class Object {
    public bool destroyed { get; private set; }
    public static void Destroy(Object obj) => obj.destroyed = true;
  }

  public class ScriptableObject : Object {
    public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
  }

  public class Transform {
    public Vector3 localScale = Vector3.one;
  }

  public class GameObject : Object {
    public readonly Transform transform = new Transform();

    public T AddComponent<T>() where T : Component, new() => new T { gameObject = this };
  }

  public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
  }

  public class MonoBehaviour : Component { }

  public class Sprite : Object { }

  public readonly record struct Vector3(float x, float y, float z) {
    public static readonly Vector3 one = new Vector3(1, 1, 1);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) =>
      new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
  }

  public static class Mathf {
    public static int Abs(int value) => Math.Abs(value);
  }

  public static class Time {
    public static float deltaTime { get; private set; }
    internal static event Action updates;

    /// <summary>The host's frame: sets deltaTime and runs what is updated each frame.</summary>
    public static void step(float deltaTime) {
      Time.deltaTime = deltaTime;
      updates?.Invoke();
    }
  }
}

namespace UnityEngine.UI {
  public class Text : MonoBehaviour {
    public string text;
  }

  public class Image : MonoBehaviour {
    public Sprite sprite;
  }
}
