// Stand-in for the Unity engine's 4.x scripting API, which can't be had here. It holds only the members
// that the nine scripts and the example call, doing their work in plain code: it keeps the live
// objects, runs frames and sends Unity's messages to the scripts by name, casts rays against box
// colliders, reports trigger overlaps of those boxes and keeps PlayerPrefs in a text file. It draws,
// plays and simulates nothing else: no rendering, sound, rigid bodies or editor. Engine, at the end, is
// the host's side: the host (example/) builds the scenes, presses the mouse and steps the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public virtual string name { get; set; }

	/// <summary>Clones the object that original belongs to, with all its components, as "NAME(Clone)".</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = original as GameObject ?? ((Component)original).gameObject;
		GameObject copy = new GameObject(source.name + "(Clone)");
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		foreach (Component part in source.components.Where(c => !(c is Transform)))
			copy.Attach((Component)part.MemberwiseClone());
		if (original is GameObject)
			return copy;
		return copy.components.First(c => c.GetType() == original.GetType());
	}

	public static void DontDestroyOnLoad(Object target) {
		(target as GameObject ?? ((Component)target).gameObject).kept = true;
	}
}

public class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool kept;

	public GameObject(string name) {
		this.name = name;
		Attach(new Transform());
		Engine.objects.Add(this);
	}

	public Transform transform { get { return (Transform)components[0]; } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }

	public static GameObject Find(string name) {
		return Engine.objects.Find(o => o.name == name);
	}

	public T AddComponent<T>() where T : Component, new() {
		return (T)Attach(new T());
	}

	public T GetComponent<T>() where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}

	internal Component Attach(Component part) {
		part.gameObject = this;
		components.Add(part);
		if (part is MonoBehaviour) {
			((MonoBehaviour)part).started = false;
			Engine.Send(part, "Awake");
		}
		return part;
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public Camera camera { get { return gameObject.camera; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public Collider collider { get { return gameObject.collider; } }

	public T GetComponent<T>() where T : Component {
		return gameObject.GetComponent<T>();
	}
}

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;

	/// <summary>Turns by eulerAngles in the object's own axes.</summary>
	public void Rotate(Vector3 eulerAngles) {
		rotation = rotation * Quaternion.Euler(eulerAngles);
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material;
}

/// <summary>A box of the given size around its object's position; rotation is not taken into account.</summary>
public class Collider : Component {
	public bool enabled = true;
	public Vector3 size = Vector3.one;
}

public class MeshCollider : Collider {
}

public static class Screen {
	public const int width = 800;
	public const int height = 600;
}

/// <summary>An orthographic camera: orthographicSize is half the height of what it sees.</summary>
public class Camera : Behaviour {
	public float orthographicSize = 5;

	public Ray ScreenPointToRay(Vector3 position) {
		float scale = orthographicSize / (Screen.height / 2f);
		Vector3 offset = new Vector3((position.x - Screen.width / 2f) * scale, (position.y - Screen.height / 2f) * scale, 0);
		return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
	}

	/// <summary>The screen point of position; z is its distance in front of the camera.</summary>
	public Vector3 WorldToScreenPoint(Vector3 position) {
		Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
		float scale = (Screen.height / 2f) / orthographicSize;
		return new Vector3(local.x * scale + Screen.width / 2f, local.y * scale + Screen.height / 2f, local.z);
	}
}

public class Material : Object {
	public Color color = new Color(1, 1, 1);
	public Texture mainTexture;
}

public class Texture : Object {
	public int width;
	public int height;
}

/// <summary>Pixel coordinates outside the texture wrap around, as with Unity's default repeat mode.</summary>
public class Texture2D : Texture {
	private readonly Color[] pixels;

	public Texture2D(int width, int height) {
		this.width = width;
		this.height = height;
		pixels = new Color[width * height];
	}

	public Color GetPixel(int x, int y) {
		return pixels[Index(x, y)];
	}

	public void SetPixel(int x, int y, Color color) {
		pixels[Index(x, y)] = color;
	}

	private int Index(int x, int y) {
		return ((y % height + height) % height) * width + (x % width + width) % width;
	}
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public override string ToString() {
		return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public static Vector3 back { get { return new Vector3(0, 0, -1); } }

	public float this[int axis] { get { return axis == 0 ? x : axis == 1 ? y : z; } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

	public static float Distance(Vector3 a, Vector3 b) {
		Vector3 d = a - b;
		return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	/// <summary>t is clamped to 0..1.</summary>
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
		return a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public override string ToString() {
		return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Quaternion {
	public float x, y, z, w;

	public Quaternion(float x, float y, float z, float w) {
		this.x = x;
		this.y = y;
		this.z = z;
		this.w = w;
	}

	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	/// <summary>Turns by z degrees about z, then x about x, then y about y, as Unity does.</summary>
	public static Quaternion Euler(Vector3 euler) {
		Vector3 half = euler * (MathF.PI / 360);
		return new Quaternion(0, MathF.Sin(half.y), 0, MathF.Cos(half.y))
			* new Quaternion(MathF.Sin(half.x), 0, 0, MathF.Cos(half.x))
			* new Quaternion(0, 0, MathF.Sin(half.z), MathF.Cos(half.z));
	}

	/// <summary>The angles that Euler turns back into this rotation, each in 0..360.</summary>
	public Vector3 eulerAngles {
		get {
			float ax = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f));
			float ay = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
			float az = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
			Vector3 degrees = new Vector3(ax, ay, az) * (180 / MathF.PI);
			return new Vector3((degrees.x + 360) % 360, (degrees.y + 360) % 360, (degrees.z + 360) % 360);
		}
	}

	public static Quaternion Inverse(Quaternion q) {
		return new Quaternion(-q.x, -q.y, -q.z, q.w);
	}

	/// <summary>t is clamped to 0..1; the turn takes the shorter way.</summary>
	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		t = Math.Clamp(t, 0f, 1f);
		float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0) {
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			dot = -dot;
		}
		float wa = 1 - t, wb = t;
		if (dot < 0.9995f) {
			float angle = MathF.Acos(dot);
			wa = MathF.Sin(wa * angle) / MathF.Sin(angle);
			wb = MathF.Sin(wb * angle) / MathF.Sin(angle);
		}
		Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 cross = new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
		float dot = u.x * v.x + u.y * v.y + u.z * v.z;
		return u * (2 * dot) + v * (q.w * q.w - (u.x * u.x + u.y * u.y + u.z * u.z)) + cross * (2 * q.w);
	}
}

public struct Ray {
	public Vector3 origin;
	public Vector3 direction;

	public Ray(Vector3 origin, Vector3 direction) {
		this.origin = origin;
		this.direction = direction;
	}
}

public struct RaycastHit {
	public Transform transform;
	public Collider collider;
	public Vector3 point;
	/// <summary>Filled for a MeshCollider only: where the ray met it, 0..1 across its box in x and y.</summary>
	public Vector2 textureCoord;
}

public class WaitForSeconds {
	public WaitForSeconds(float seconds) {
	}
}

public static class Physics {
	/// <summary>Finds the nearest enabled collider whose box the ray crosses ahead of its origin.</summary>
	public static bool Raycast(Ray ray, out RaycastHit hit) {
		hit = new RaycastHit();
		float nearest = float.PositiveInfinity;
		foreach (Collider box in Engine.Colliders()) {
			Vector3 min = box.transform.position - box.size / 2, max = box.transform.position + box.size / 2;
			float near = 0, far = float.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++) {
				float origin = ray.origin[axis], direction = ray.direction[axis];
				if (direction == 0) {
					if (origin < min[axis] || origin > max[axis])
						far = -1;
					continue;
				}
				float t1 = (min[axis] - origin) / direction, t2 = (max[axis] - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near >= nearest)
				continue;
			nearest = near;
			hit.transform = box.transform;
			hit.collider = box;
			hit.point = ray.origin + ray.direction * near;
			hit.textureCoord = box is MeshCollider
				? new Vector2((hit.point.x - min.x) / box.size.x, (hit.point.y - min.y) / box.size.y)
				: new Vector2();
		}
		return hit.collider != null;
	}
}

public static class Input {
	internal static bool pressed;

	public static Vector3 mousePosition { get; internal set; }

	/// <summary>True only during the frame in which the host pressed the button.</summary>
	public static bool GetMouseButtonDown(int button) {
		return button == 0 && pressed;
	}
}

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get { return 1f / 60; } }
}

public static class Random {
	private static readonly System.Random generator = new System.Random();

	/// <summary>An int from min up to, but not including, max.</summary>
	public static int Range(int min, int max) {
		return generator.Next(min, max);
	}
}

public static class Debug {
	public static void Log(object message) {
		Engine.Out.WriteLine(message);
	}
}

public static class GUILayout {
	public static void Label(string text) {
		Engine.labels.Add(text);
	}
}

public static class Application {
	public static int loadedLevel { get; internal set; }

	/// <summary>The scene is replaced at the end of the current frame.</summary>
	public static void LoadLevel(int index) {
		Engine.pending = index;
	}

	/// <summary>There is no browser here: the address is printed.</summary>
	public static void OpenURL(string url) {
		Engine.Out.WriteLine("Opened " + url);
	}
}

/// <summary>
/// Kept in a text file of KEY=VALUE lines, so that the values survive a restart: playerprefs.txt in
/// the working folder, or the file that the environment variable PLAYERPREFS_FILE names.
/// </summary>
public static class PlayerPrefs {
	private static string path;
	private static Dictionary<string, int> values;

	private static Dictionary<string, int> Values() {
		string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		if (file != path) {
			path = file;
			values = File.Exists(file)
				? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
				: new Dictionary<string, int>();
		}
		return values;
	}

	/// <summary>0 for a key that was never set.</summary>
	public static int GetInt(string key) {
		int value;
		Values().TryGetValue(key, out value);
		return value;
	}

	public static void SetInt(string key, int value) {
		Values()[key] = value;
		File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
	}

	internal static void Forget() {
		path = null;
	}
}

/// <summary>Only the master volume, 0 to 1; nothing plays sound here.</summary>
public static class AudioListener {
	public static float volume = 1f;
}

public static class QualitySettings {
	private static int level = 5;

	public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }

	public static int GetQualityLevel() {
		return level;
	}

	public static void SetQualityLevel(int index) {
		level = index;
	}
}

/// <summary>
/// The host's side of the stand-in, not Unity's API: the host sets Out, levelCount and BuildScene,
/// loads the first scene, presses the mouse and steps the frames, and reads the objects and labels.
/// </summary>
public static class Engine {
	/// <summary>Where Debug.Log, opened addresses, scene loads and the scripts' errors are printed.</summary>
	public static TextWriter Out = Console.Out;
	/// <summary>Scenes 0 to levelCount - 1 can be loaded; BuildScene creates the objects of one.</summary>
	public static int levelCount;
	public static Action<int> BuildScene;

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<string> labels = new List<string>();
	internal static int pending = -1;
	private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	public static IReadOnlyList<GameObject> Objects { get { return objects; } }
	/// <summary>The labels drawn by OnGUI in the last frame.</summary>
	public static IReadOnlyList<string> Labels { get { return labels; } }

	/// <summary>Forgets every object and setting, as a new start of the program does.</summary>
	public static void Reset() {
		objects.Clear();
		labels.Clear();
		touching.Clear();
		pending = -1;
		Time.time = 0;
		Input.pressed = false;
		QualitySettings.SetQualityLevel(5);
		AudioListener.volume = 1f;
		PlayerPrefs.Forget();
	}

	/// <summary>Presses the left button at a screen point for the next frame.</summary>
	public static void Press(Vector3 screenPoint) {
		Input.mousePosition = screenPoint;
		Input.pressed = true;
	}

	/// <summary>Replaces every object not kept by DontDestroyOnLoad with scene index.</summary>
	public static void Load(int index) {
		if (index < 0 || index >= levelCount) {
			Out.WriteLine("Scene " + index + " couldn't be loaded: it isn't in the build");
			return;
		}
		objects.RemoveAll(o => !o.kept);
		Application.loadedLevel = index;
		BuildScene(index);
		Out.WriteLine("Loaded scene " + index);
	}

	/// <summary>One frame: Start where due, OnTriggerEnter, Update, OnGUI, then a pending scene load.</summary>
	public static void Frame() {
		Time.time += Time.deltaTime;
		foreach (MonoBehaviour script in Scripts().Where(s => !s.started)) {
			script.started = true;
			Send(script, "Start");
		}
		Touch();
		foreach (MonoBehaviour script in Scripts())
			Send(script, "Update");
		labels.Clear();
		foreach (MonoBehaviour script in Scripts())
			Send(script, "OnGUI");
		Input.pressed = false;
		if (pending >= 0) {
			int index = pending;
			pending = -1;
			Load(index);
		}
	}

	internal static List<Collider> Colliders() {
		return objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled).ToList();
	}

	private static List<MonoBehaviour> Scripts() {
		return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
	}

	/// <summary>Sends OnTriggerEnter to both objects of each pair of boxes that began to overlap.</summary>
	private static void Touch() {
		List<Collider> boxes = Colliders();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < boxes.Count; i++)
			for (int j = i + 1; j < boxes.Count; j++) {
				Collider a = boxes[i], b = boxes[j];
				Vector3 gap = a.transform.position - b.transform.position, reach = (a.size + b.size) / 2;
				if (!a.enabled || !b.enabled || Math.Abs(gap.x) >= reach.x || Math.Abs(gap.y) >= reach.y || Math.Abs(gap.z) >= reach.z)
					continue;
				now.Add((a, b));
				if (touching.Contains((a, b)))
					continue;
				foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>())
					Send(script, "OnTriggerEnter", b);
				foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>())
					Send(script, "OnTriggerEnter", a);
			}
		touching = now;
	}

	/// <summary>Calls a script's method of that name, private or not, as Unity sends its messages.</summary>
	internal static void Send(Component target, string message, params object[] args) {
		MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null)
			return;
		try {
			method.Invoke(target, args);
		} catch (TargetInvocationException e) {
			Out.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}
}

}
