// Stand-in for the Unity engine, which cannot run here and is not rebuilt: only the members that
// src/ and the example call. Engine runs the scene's frames for the host, GUI records what each
// OnGUI pass draws, PlayerPrefs keeps its keys in PlayerPrefs.txt in the working folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Dot(Vector3 a, Vector3 b){ return a.x * b.x + a.y * b.y + a.z * b.z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point){ return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString(){ return string.Format("[{0:0},{1:0},{2:0},{3:0}]", x, y, width, height); }
	}

	public class GameObject {
		public bool activeSelf { get; private set; }
		public Transform transform;
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// The name is ignored, unlike Unity, which gives the object that name.
		/// </summary>
		public GameObject(string name){
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		// A child is active only while its parents are.
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// This only sets the flag; Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value){ activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>(){ return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type){ return components.Find(c => c.GetType().Name == type); }
		/// <summary>
		/// When no component has the method, this stub does nothing; Unity by default logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName){
			foreach(Component component in components.ToArray()){
				Engine.Call(component, methodName);
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName){ gameObject.SendMessage(methodName); }
	}

	public class Transform : Component {
		public Vector3 position;
		/// <summary>
		/// Unity derives forward from the rotation and moves children with their parent; here
		/// forward, position and parent are plain fields that never affect one another.
		/// </summary>
		public Vector3 forward = new Vector3(0, 0, 1);
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine){ Engine.Resume(routine); }
		// The engine's log: standard error, not the screen.
		public static void print(object message){ Console.Error.WriteLine(message); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
	}

	// Each collider is a sphere of radius around its transform's position.
	public class Collider : Component {
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// Finds the nearest enabled collider of an active object that the ray passes through.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo){
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach(GameObject o in Engine.objects){
				Collider c = o.GetComponent<Collider>();
				if(c == null || !c.enabled || !o.activeInHierarchy){
					continue;
				}
				Vector3 toCentre = o.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction) / Vector3.Dot(direction, direction);
				Vector3 aside = toCentre - direction * along;
				if(along >= 0 && along < nearest && Vector3.Dot(aside, aside) <= c.radius * c.radius){
					nearest = along;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	// The player loop that the engine runs for the host: Awake, then Start before a behaviour's
	// first Update, Update, coroutines, OnGUI; only enabled behaviours on active objects.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

		public static void Clear(){
			objects.Clear();
			routines.Clear();
		}
		public static void Frame(float deltaTime){
			Time.frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach(MonoBehaviour b in Live(false).Where(b => !b.awoken)){
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach(MonoBehaviour b in Live(true).Where(b => !b.started)){
				b.started = true;
				Call(b, "Start");
			}
			foreach(MonoBehaviour b in Live(true)){
				Call(b, "Update");
			}
			foreach(KeyValuePair<IEnumerator, float> r in routines.ToArray()){
				if(r.Value <= Time.time){
					routines.Remove(r);
					Resume(r.Key);
				}
			}
			GUI.drawn.Clear();
			// OnGUI runs once a frame here, while Unity may call it several times a frame, once
			// per GUI event.
			foreach(MonoBehaviour b in Live(true)){
				Call(b, "OnGUI");
			}
		}
		static List<MonoBehaviour> Live(bool enabledOnly){
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled || !enabledOnly).ToList();
		}
		internal static void Resume(IEnumerator routine){
			if(routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}
		internal static void Call(object target, string methodName){
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method != null){
				method.Invoke(target, null);
			}
		}
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static int frameCount;
	}

	public static class Screen {
		public static int width;
		public static int height;
	}

	public struct Touch {
		// Screen space: the origin is at the bottom-left.
		public Vector2 position;
	}

	/// <summary>
	/// Only Escape exists here, so Scene's key command accepts no other name; Unity's KeyCode lists
	/// every key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input {
		public static List<Touch> touches = new List<Touch>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index){ return touches[index]; }
		public static bool GetKey(KeyCode key){ return keys.Contains(key); }
	}

	public class Texture {
		public string name;
	}

	public class Texture2D : Texture {
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle[] customStyles;
	}

	// GUI space: the origin is at the top-left. drawn holds what the last OnGUI pass drew, and a
	// Button is pressed when the host's click lies in its rect, which uses the click up.
	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		public static Vector2? click;

		public static void DrawTexture(Rect position, Texture image){ drawn.Add(image.name); }
		public static void Label(Rect position, string text, GUIStyle style){ drawn.Add(text); }
		public static bool Button(Rect position, Texture image, GUIStyle style){ return Button(position, image.name, style); }
		public static bool Button(Rect position, string text, GUIStyle style){
			drawn.Add(text + position);
			if(click == null || !position.Contains(click.Value)){
				return false;
			}
			click = null;
			return true;
		}
	}

	public static class Mathf {
		public static int CeilToInt(float f){ return (int)Math.Ceiling(f); }
	}

	public class AudioListener {
		public static bool pause;
	}

	public static class Application {
		public static int loadedLevel;
		// The level that LoadLevel asked for, for the host to load.
		public static int? levelToLoad;
		/// <summary>
		/// This only records the index for the host, while Unity loads the level.
		/// </summary>
		public static void LoadLevel(int index){ levelToLoad = index; }
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static void SetInt(string key, int value){ keys[key] = value.ToString(); }
		public static int GetInt(string key){
			int value;
			return keys.ContainsKey(key) && int.TryParse(keys[key], out value) ? value : 0;
		}
		public static void SetString(string key, string value){ keys[key] = value; }
		public static string GetString(string key){ return keys.ContainsKey(key) ? keys[key] : ""; }
		/// <summary>
		/// Keys reach the file only here, while Unity also saves them when the application quits.
		/// </summary>
		public static void Save(){ File.WriteAllLines(file, keys.Select(p => p.Key + "=" + p.Value)); }
	}
}
