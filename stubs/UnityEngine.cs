// Stand-in for the Unity engine (4.x API): only the members that the game's scripts call, plus the
// driver (Engine) that the start program and the tests use to build scenes and run frames. It draws
// nothing, simulates no physics and plays no sound: GUI calls are recorded, audio is printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's part: scene builders, the frame loop and the input for the next frame.
	/// </summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// The button or toggle (text or style name) that is pressed in the next frame.
		public static string click;
		// The key released in the next frame.
		public static KeyCode key;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static string levelToLoad;
		static float time;
		static int frameCount;
		static List<Tuple<Object, float>> delayed = new List<Tuple<Object, float>>();
		static List<Routine> routines = new List<Routine>();

		class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public int frame; }

		public static void Frame()
		{
			frameCount++;
			for (bool started = true; started; )
			{
				started = false;
				foreach (MonoBehaviour b in Behaviours())
					if (b && !b.started && b.gameObject.activeInHierarchy)
					{
						b.started = started = true;
						IEnumerator body = Call(b, "Start", null) as IEnumerator;
						if (body != null)
							Resume(new Routine { owner = b, body = body });
					}
			}
			// FixedUpdate runs exactly once per frame here, with Time.deltaTime fixed at 0.02
			// scaled by timeScale. Unity runs it zero or more times per frame on its own fixed
			// step and measures deltaTime.
			Each("FixedUpdate");
			Each("Update");
			foreach (Routine r in routines.ToList())
				if (r.frame < frameCount && r.resumeAt <= time)
					Resume(r);
			Each("LateUpdate");
			GUI.drawn = new List<Drawn>();
			Each("OnGUI");
			// GUITextures are drawn by the engine, after the scripts' GUI.
			foreach (GUITexture t in objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<GUITexture>())
				GUI.drawn.Add(new Drawn("GUITexture", t.texture ? t.texture.name : "", t.name, t.pixelInset, false));
			click = null;
			key = KeyCode.None;
			time += Time.deltaTime;
			foreach (Tuple<Object, float> d in delayed.Where(d => d.Item2 <= time).ToList())
			{
				delayed.Remove(d);
				Object.Destroy(d.Item1);
			}
			if (levelToLoad != null)
			{
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToList())
					if (!go.kept && go.transform.parent == null)
						Object.Destroy(go);
				Console.WriteLine("Scene: " + Application.loadedLevelName);
				scenes[Application.loadedLevelName]();
			}
		}

		/// <summary>
		/// Ends the run: every object goes, kept ones too, and the input and time scale are cleared.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				Object.Destroy(go);
			routines.Clear();
			delayed.Clear();
			levelToLoad = click = null;
			key = KeyCode.None;
			quit = false;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
		}

		internal static void DestroyLater(Object obj, float t) { delayed.Add(Tuple.Create(obj, time + t)); }

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b && b.started && b.gameObject.activeInHierarchy)
					Call(b, method, null);
		}

		static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.owner || !r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = time + (wait == null ? 0 : wait.seconds);
			r.frame = frameCount;
			routines.Add(r);
		}

		// Calls the method of that name, if the component has one, as Unity's messages do; an
		// exception in a script is printed and the frame goes on.
		internal static object Call(Component c, string method, object value)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); return null; }
		}
	}

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		internal virtual void Kill() { destroyed = true; }

		/// <summary>
		/// With no delay, this stub marks the object destroyed at once, while Unity destroys it
		/// only after the current frame's update.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (t > 0)
				Engine.DestroyLater(obj, t);
			else if (obj)
				obj.Kill();
		}

		/// <summary>
		/// Takes only a GameObject, where Unity clones any Object. Components are copied field by
		/// field, so arrays and lists stay shared with the source, while Unity copies them.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component c in source.components.Skip(1))
				copy.Attach((Component)c.MemberwiseClone());
			foreach (Transform child in source.transform.children)
				((GameObject)Instantiate(child.gameObject)).transform.parent = copy.transform;
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// A component given here throws in this stub, where Unity keeps the component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour)
			{
				((MonoBehaviour)c).started = false;
				Engine.Call(c, "Awake", null);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T); }

		// Calls the method on every component of this object that has it, at once.
		public void SendMessage(string methodName, object value = null)
		{
			// A message that no component answers is ignored here, where Unity's default logs an
			// error for it.
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy); }

		public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy); }

		internal override void Kill()
		{
			base.Kill();
			Engine.objects.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Kill();
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal override void Kill()
		{
			base.Kill();
			gameObject.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform GetChild(int index) { return children[index]; }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w) * (point - position);
		}

		// Turns the forward axis towards the target, with no roll.
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler(-Degrees(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))), Degrees(Math.Atan2(d.x, d.z)), 0);
		}

		internal static float Degrees(double radians) { return (float)(radians * 180 / Math.PI); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return Axis(y, Vector3.up) * Axis(x, new Vector3(1, 0, 0)) * Axis(z, Vector3.forward); }
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		static Quaternion Axis(float degrees, Vector3 axis)
		{
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public Vector3 eulerAngles
		{
			get
			{
				double sinX = Math.Max(-1, Math.Min(1, 2 * (w * x - y * z)));
				return new Vector3(Mathf.Repeat(Transform.Degrees(Math.Asin(sinX)), 360),
					Mathf.Repeat(Transform.Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), 360),
					Mathf.Repeat(Transform.Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))), 360));
			}
		}
	}

	public struct Matrix4x4
	{
		// Row by row.
		public float[] m;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 x = q * new Vector3(s.x, 0, 0), y = q * new Vector3(0, s.y, 0), z = q * new Vector3(0, 0, s.z);
			return new Matrix4x4 { m = new[] { x.x, y.x, z.x, pos.x, x.y, y.y, z.y, pos.y, x.z, y.z, z.z, pos.z, 0, 0, 0, 1 } };
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float t) { return Math.Max(0, Math.Min(1, t)); }
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			return a + (delta > 180 ? delta - 360 : delta) * Clamp01(t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:F0}, {1:F0}, {2:F0}, {3:F0})", x, y, width, height); }
	}

	public struct Ray { }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = ".";
		public static string loadedLevelName;

		// The scene is built at the end of the frame.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Console.WriteLine("Application: quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Has none of Unity's isDone or progress; the scene loads at the end of the frame, as with
	/// LoadLevel.
	/// </summary>
	public class AsyncOperation { }

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode { None, Escape }

	public struct Touch { public Vector2 position; }

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyUp(KeyCode key) { return key == Engine.key; }
	}

	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	public enum ScaleMode { StretchToFill }
	public enum TextAnchor { MiddleCenter }

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public Font font;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle toggle = new GUIStyle { name = "toggle" };
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.ContainsKey(styleName))
				styles[styleName] = new GUIStyle { name = styleName };
			return styles[styleName];
		}
	}

	/// <summary>
	/// One thing that a frame's OnGUI drew.
	/// </summary>
	public record Drawn(string kind, string text, string style, Rect rect, bool value);

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		// What the last frame drew, in order.
		public static List<Drawn> drawn = new List<Drawn>();

		static bool Draw(string kind, Rect position, string text, GUIStyle style, bool value)
		{
			drawn.Add(new Drawn(kind, text, style.name, position, value));
			return Engine.click != null && (Engine.click == text || Engine.click == style.name);
		}

		public static void Label(Rect position, string text, GUIStyle style = null) { Draw("Label", position, text, style ?? skin.label, false); }

		public static bool Button(Rect position, string text, GUIStyle style) { return Draw("Button", position, text, style, false); }

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style = null) { return Draw("Toggle", position, text, style ?? skin.toggle, value) != value; }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
		{
			drawn.Add(new Drawn("Texture", image ? image.name : "", "", position, false));
		}
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public struct WheelHit { public Vector3 point; }

	public class WheelCollider : Collider
	{
		public float radius, suspensionDistance, motorTorque, brakeTorque;

		// The ground is flat at y = 0.
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 centre = transform.position;
			hit = new WheelHit { point = new Vector3(centre.x, 0, centre.z) };
			return Math.Abs(centre.y) <= radius + suspensionDistance;
		}
	}

	public class Collision
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		// What AddForceAtPosition was given, summed: the force and its torque about this object.
		public Vector3 addedForce, addedTorque;

		/// <summary>
		/// Only sums the force and torque; no body moves, unlike in Unity.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			addedForce += force;
			addedTorque += Vector3.Cross(position - transform.position, force);
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("Audio: play " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying)
				Console.WriteLine("Audio: stop " + clip.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("Audio: play once " + oneShot.name); }
	}

	public static class Resources
	{
		/// <summary>
		/// Does nothing and returns nothing, while Unity returns an AsyncOperation and frees unused
		/// assets.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>
	/// Whole numbers by key, kept in a file in persistentDataPath: read once for each folder, written
	/// on each change.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, int> values;

		static string FilePath() { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }

		static Dictionary<string, int> Load()
		{
			if (loadedFrom != FilePath())
			{
				loadedFrom = FilePath();
				values = !File.Exists(loadedFrom) ? new Dictionary<string, int>()
					: File.ReadAllLines(loadedFrom).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Load()[key] = value;
			File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
