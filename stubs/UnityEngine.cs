// Stand-in for the Unity engine, not the engine: only the members that the game's scripts, LocalizationManager,
// the example and the tests call. It keeps the loaded scene's objects in memory, runs a frame when the host
// calls Engine.Frame, and prints a line where Unity's screen or speakers would show something.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {

	internal static List<GameObject> Objects = new();
	internal static List<(MonoBehaviour owner, IEnumerator steps)> Routines = new();
	internal static List<(Object obj, double due)> Later = new();
	internal static float Dt;
	internal static double GameTime, RealTime;

	// Host call: one frame as Unity runs it.
	public static void Frame(float dt)
	{
		Dt = dt;
		GameTime += Time.deltaTime;
		RealTime += dt;
		Input.Frame();
		// Unlike Unity, which runs Awake as soon as a component is added, this stub runs Awake for
		// new components at the start of the next frame.
		Component[] comps = Object.FindObjectsOfType<Component>();
		foreach (Component c in comps.Where(c => !c.awake))
		{
			c.awake = true;
			Call(c, "Awake");
		}
		foreach (Component c in comps.Where(c => !c.started))
		{
			c.started = true;
			Call(c, "Start");
		}
		foreach (Component c in comps)
			if (c.Alive && c.gameObject.activeSelf)
				Call(c, "Update");
		foreach (var r in Routines.ToArray())
			if (r.owner.Alive && !(r.steps.Current is WaitForSeconds w && !w.done()))
				Resume(r);
		foreach (var d in Later.Where(d => d.due <= GameTime).ToArray())
		{
			Later.Remove(d);
			Object.Destroy(d.obj);
		}
	}

	internal static void Resume((MonoBehaviour owner, IEnumerator steps) r)
	{
		if (!r.steps.MoveNext())
			Routines.Remove(r);
	}

	internal static void Call(Component c, string method, params object[] args)
	{
		c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
	}
}

public class Object {

	public string name;

	public static void Destroy(Object obj, float t = 0)
	{
		if (t > 0)
			Engine.Later.Add((obj, Engine.GameTime + t));
		else if (obj is GameObject g && Engine.Objects.Remove(g))
			Console.WriteLine(g.name + " destroyed");
		else if (obj is Component c)
			c.gameObject.comps.Remove(c);
	}

	public static T[] FindObjectsOfType<T>() => Engine.Objects.Where(o => o.activeSelf).SelectMany(o => o.comps).OfType<T>().ToArray();
}

public class GameObject : Object {

	public string tag = "Untagged";
	public Transform transform;
	public bool activeSelf { get; private set; } = true;
	internal List<Component> comps = new();

	public GameObject(string name)
	{
		this.name = name;
		comps.Add(transform = new Transform { gameObject = this, name = name });
		Engine.Objects.Add(this);
	}

	public void SetActive(bool value)
	{
		activeSelf = value;
		Console.WriteLine(name + (value ? " shown" : " hidden"));
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	Component AddComponent(Type type)
	{
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (!comps.Any(r.type.IsInstanceOfType))
				AddComponent(r.type);
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		c.name = name;
		comps.Add(c);
		return c;
	}

	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.name == name);

	public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

	/// <summary>
	/// Unlike Unity, which logs an error when no component has the method, this stub silently skips
	/// it.
	/// </summary>
	public void SendMessage(string methodName, object value)
	{
		foreach (Component c in comps.ToArray())
			Engine.Call(c, methodName, value);
	}
}

public class Component : Object {

	public GameObject gameObject;
	internal bool awake, started;
	internal bool Alive => gameObject.comps.Contains(this) && Engine.Objects.Contains(gameObject);

	public Transform transform => gameObject.transform;

	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component {

	public void StartCoroutine(IEnumerator routine)
	{
		Engine.Routines.Add((this, routine));
		Engine.Resume((this, routine));
	}
}

public class RequireComponent : Attribute {

	public Type type;

	public RequireComponent(Type type) => this.type = type;
}

public class WaitForSeconds {

	internal Func<bool> done;

	public WaitForSeconds(float seconds)
	{
		double due = Engine.GameTime + seconds;
		done = () => Engine.GameTime >= due;
	}
}

public class WaitForSecondsRealtime : WaitForSeconds {

	public WaitForSecondsRealtime(float time) : base(0)
	{
		double due = Engine.RealTime + time;
		done = () => Engine.RealTime >= due;
	}
}

public class Transform : Component {

	public Vector3 position;
	public Vector3 forward = new Vector3(0, 0, 1);

	public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
}

public struct Vector3 {

	public float x, y, z;

	public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;

	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
	{
		Vector3 d = target - current;
		return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
	}

	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public static class Time {

	static float scale = 1;

	public static float timeScale { set { scale = value; Console.WriteLine("Time scale " + value); } }

	public static float deltaTime => Engine.Dt * scale;
}

public static class Input {

	static HashSet<string> press = new(), release = new(), down, up;

	// Host calls: the button goes down, or up, in the next frame.
	public static void Press(string buttonName) => press.Add(buttonName);
	public static void Release(string buttonName) => release.Add(buttonName);

	public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
	public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);

	internal static void Frame()
	{
		down = press;
		up = release;
		press = new();
		release = new();
	}
}

// Kept in a file beside the running program, so that they last from one launch to the next.
public static class PlayerPrefs {

	static readonly string Saved = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

	static Dictionary<string, string> Read() => File.Exists(Saved) ? File.ReadAllLines(Saved).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

	static void Write(Action<Dictionary<string, string>> change)
	{
		Dictionary<string, string> prefs = Read();
		change(prefs);
		File.WriteAllLines(Saved, prefs.Select(p => p.Key + "\t" + p.Value));
	}

	public static void SetInt(string key, int value) => Write(p => p[key] = value.ToString());
	public static void SetFloat(string key, float value) => Write(p => p[key] = value.ToString());
	public static void SetString(string key, string value) => Write(p => p[key] = value);
	public static void DeleteKey(string key) => Write(p => p.Remove(key));
	public static void DeleteAll() => File.Delete(Saved);

	public static bool HasKey(string key) => Read().ContainsKey(key);
	public static string GetString(string key, string defaultValue) => Read().GetValueOrDefault(key, defaultValue);
	public static int GetInt(string key) => int.Parse(GetString(key, "0"));
	public static float GetFloat(string key, float defaultValue) => float.Parse(GetString(key, defaultValue.ToString()));
}

public static class Application {

	public static event Action quitting;

	public static void Quit()
	{
		Console.WriteLine("Game quits");
		quitting?.Invoke();
	}

	public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);
}

public class TextAsset : Object {

	public string text;
}

// Reads Resources/NAME.txt beside the running program.
public static class Resources {

	/// <summary>
	/// Unlike Unity's Resources.Load, which gives null for a missing asset, this stub throws from
	/// File.ReadAllText.
	/// </summary>
	public static T Load<T>(string path) where T : TextAsset, new() => new T { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt")) };
}

public class Sprite : Object {
}

public class AudioClip : Object {
}

public class AudioSource : Component {

	public void PlayOneShot(AudioClip clip) => Console.WriteLine(name + " plays " + clip.name);
}

public class Animator : Component {

	Dictionary<string, bool> values = new();

	public void SetBool(string id, bool value)
	{
		if (values.GetValueOrDefault(id) != value)
			Console.WriteLine($"{name} animator {id} {value}");
		values[id] = value;
	}
}

public class Collider : Component {
}

public class CharacterController : Collider {

	public float height { set => Console.WriteLine(name + " height " + value); }
}

public class Rigidbody : Component {

	/// <summary>
	/// Only prints; unlike Unity, no physics moves the body.
	/// </summary>
	public void AddForce(Vector3 force) => Console.WriteLine(name + " pushed " + force);
}

// Moves its object straight toward the destination at its speed every frame.
public class NavMeshAgent : Component {

	public float speed = 3.5f;
	Vector3? destination;

	public void SetDestination(Vector3 target) => destination = target;

	public float remainingDistance => destination == null ? 0 : (destination.Value - transform.position).magnitude;

	void Update()
	{
		if (destination != null)
			transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
	}
}
