// Stand-in for the Unity 4 engine (UnityEngine), which is not here and is not rebuilt: only the types and
// members that the game's scripts call, so that their own code runs. No renderer and no physics solver:
// a host (examples/Play) makes the scene's objects, sets the input and delivers the scripts' messages,
// and reads back here what they drew, played and asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		public static Object Instantiate(Object original)
		{
			var prefab = (GameObject)original;
			// The clone gets only the name and tag, with no components; Unity copies the whole
			// object.
			var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
			Console.WriteLine("spawned " + clone.name);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			// Marks the object dead at once; Unity destroys it only after the current frame's
			// updates.
			obj.destroyed = true;
			Console.WriteLine("destroyed " + obj.name);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool CompareTag(string tag) => this.tag == tag;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		// Calls the method of that name on each script of the object, public or not, as Unity delivers its messages.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
			{
				var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// An object with no such method is passed over silently; Unity logs an error by
				// default.
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;

		// A force over one fixed step on a body of mass 1.
		public void AddForce(Vector2 force)
		{
			velocity.x += force.x * Time.fixedDeltaTime;
			velocity.y += force.y * Time.fixedDeltaTime;
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
		public int emitted;
		public void Emit(int count) => emitted += count;
	}

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class Animator : Component
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
	}

	public class Collider2D : Component { }

	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
	}

	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class AudioSource : Component
	{
		public static readonly List<AudioClip> played = new List<AudioClip>();
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => played.Add(clip);
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static int? levelToLoad;
		public static void LoadLevel(int index) => levelToLoad = index;
	}

	public enum KeyCode { Escape, UpArrow, LeftArrow, RightArrow }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black => new Color(0, 0, 0, 1);
		public static Color clear => new Color(0, 0, 0, 0);
	}

	public enum FontStyle { Normal, Bold }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	public enum EventType { Layout, Repaint }

	// The event an OnGUI pass answers; the host sets its type.
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	// Keeps what an OnGUI pass drew (kind, label text or texture name, rect) for the host to read.
	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1), backgroundColor = color;
		public static readonly List<(string kind, string what, Rect rect)> drawn = new List<(string, string, Rect)>();

		public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(("label", text, position));
		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add(("texture", image.name, position));
		public static void Box(Rect position, string text) => drawn.Add(("box", text, position));
		public static bool RepeatButton(Rect position, Texture2D image) => Button(position, image);

		// True when a touch (screen coordinates, y up) falls in the button's rect (GUI coordinates, y down).
		public static bool Button(Rect position, Texture2D image)
		{
			drawn.Add(("button", image.name, position));
			// True on every pass while a touch lies inside; Unity's Button is true once, when a
			// click is released.
			return Input.touches.Any(touch => position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)));
		}
	}
}
