// Stand-in for the Unity engine, with only the members the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
  public class Object
  {
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly List<Object> all = new List<Object> ();
    static readonly Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
    bool destroyed;
    public virtual string name { get; set; }

    public Object () => all.Add (this);

    static bool Dead (Object o) => (object)o == null || o.destroyed;
    public static bool operator == (Object a, Object b) => Dead (a) ? Dead (b) : ReferenceEquals (a, b);
    public static bool operator != (Object a, Object b) => !(a == b);

    public static T FindObjectOfType<T> () where T : Object => all.OfType<T> ().FirstOrDefault (o => o != null);

    /// <summary>
    /// Destroying here takes effect at once, unlike Unity, which destroys at the end of the current
    /// frame.
    /// </summary>
    public static void Destroy (GameObject obj)
    {
      foreach (Component c in obj.GetComponentsInChildren<Component> ()) {
        c.destroyed = c.gameObject.destroyed = true;
      }
    }

    // Fields that point inside the original are pointed at their copies.
    public static GameObject Instantiate (GameObject original)
    {
      copies.Clear ();
      GameObject copy = Copy (original);
      copy.name += "(Clone)";
      foreach (Object o in copies.Values) {
        for (Type t = o.GetType (); t != null; t = t.BaseType) {
          foreach (FieldInfo f in t.GetFields (Members | BindingFlags.DeclaredOnly)) {
            if (f.GetValue (o) is Object v && copies.TryGetValue (v, out Object c)) {
              f.SetValue (o, c);
            }
          }
        }
      }
      return copy;
    }

    static GameObject Copy (GameObject original)
    {
      GameObject copy = Clone (original);
      copy.components = original.components.Select (Clone).ToList ();
      copy.transform.children = original.transform.children.Select (t => Copy (t.gameObject).transform).ToList ();
      return copy;
    }

    static T Clone<T> (T original) where T : Object
    {
      T copy = (T)original.MemberwiseClone ();
      all.Add (copies [original] = copy);
      return copy;
    }
  }

  public class GameObject : Object
  {
    internal List<Component> components = new List<Component> ();
    public Transform transform => GetComponent<Transform> ();

    public GameObject (string name)
    {
      this.name = name;
      AddComponent<Transform> ();
    }

    public T AddComponent<T> () where T : Component, new ()
    {
      T c = new T { gameObject = this };
      components.Add (c);
      return c;
    }

    public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
    public T[] GetComponentsInChildren<T> () => components.OfType<T> ().Concat (transform.children.SelectMany (t => t.gameObject.GetComponentsInChildren<T> ())).ToArray ();

    public void BroadcastMessage (string methodName)
    {
      foreach (Component c in GetComponentsInChildren<Component> ()) {
        c.GetType ().GetMethod (methodName, Members)?.Invoke (c, null);
      }
    }
  }

  public class Component : Object
  {
    public GameObject gameObject;
    /// <summary>
    /// The tag here is a separate field on each component, whereas in Unity it belongs to the
    /// GameObject and reads the same from every component.
    /// </summary>
    public string tag;
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T[] GetComponentsInChildren<T> () => gameObject.GetComponentsInChildren<T> ();
  }

  public class Transform : Component
  {
    internal List<Transform> children = new List<Transform> ();
    /// <summary>
    /// Ignores worldPositionStays and never removes the object from its old parent's children,
    /// unlike Unity, which moves it.
    /// </summary>
    public void SetParent (Transform parent, bool worldPositionStays) => parent.children.Add (this);
  }

  public class MonoBehaviour : Component { }

  public class Sprite : Object { }

  public record struct Color (float r, float g, float b, float a)
  {
    public static Color white => new Color (1, 1, 1, 1);
    public static Color gray => new Color (.5f, .5f, .5f, 1);
  }

  public static class Application
  {
    /// <summary>
    /// Writes the URL to the console instead of opening it, as Unity does.
    /// </summary>
    public static void OpenURL (string url) => Console.WriteLine (url);
  }
}

namespace UnityEngine.UI
{
  public class Image : Component { public Sprite sprite; }
  public class Text : Component { public string text; }
  public class Button : Component { public ColorBlock colors; }
  public struct ColorBlock { public Color normalColor, highlightedColor; }
}

namespace UnityEngine.EventSystems
{
  public class PointerEventData { }
}

namespace UnityEngine.SceneManagement { }
