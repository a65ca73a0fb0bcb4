// Stand-in for the game engine (UnityEngine): a plain replacement holding only the members the
// game's scripts call, with the engine's own part that they need in Engine.cs. Not the engine itself:
// nothing is drawn or heard, and the device's input is set by whoever plays it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Takes effect at the end of the frame, as in the engine.
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;
		public Transform transform;

		public GameObject() : this("GameObject")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		/// <summary>
		/// Only sets the flag; unlike Unity, no OnEnable or OnDisable is sent to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			// As the engine's serialiser does, lists and arrays set in no inspector start empty.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type type = f.FieldType;
				if (f.GetValue(component) != null) continue;
				if (type.IsArray) f.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(component, Activator.CreateInstance(type));
			}
			components.Add(component);
			Engine.Call(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				T found = c as T;
				if (found != null) return found;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: unlike Unity, turning it on or off sends no OnEnable or OnDisable.
		/// </summary>
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// No parents here: an object's local values are its world values.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void LookAt(Transform target, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public Rect pixelRect;
		public float aspect;

		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		// The first camera on an active object.
		public static Camera main
		{
			get
			{
				// No tag is checked here; Unity returns only a camera tagged MainCamera.
				foreach (GameObject go in Engine.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && go.activeSelf && camera.enabled) return camera;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		internal Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force += force;
		}

		/// <summary>
		/// position is ignored, so no torque arises; Unity also turns the body when the force acts
		/// off its centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			this.force += force;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	// An axis-aligned box around its object's position.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// Ignores the object's rotation and localScale, unlike Unity, where the box turns and
		/// scales with its transform.
		/// </summary>
		internal bool Contains(Vector3 point)
		{
			Vector3 d = point - (transform.position + center);
			return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
		}

		// Where the ray enters the box; false for a box the ray starts inside or never meets.
		internal bool Entry(Ray ray, out float distance)
		{
			Vector3 min = transform.position + center - size / 2;
			Vector3 max = transform.position + center + size / 2;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z };
			float[] hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) near = float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near > 0 && near <= far;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		// Hits the nearest box collider on an active object along the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Engine.objects)
			{
				foreach (Component c in go.components)
				{
					BoxCollider box = c as BoxCollider;
					float distance;
					if (box != null && go.activeSelf && box.enabled && box.Entry(ray, out distance) && distance <= maxDistance
						&& (hitInfo.collider == null || distance < hitInfo.distance))
					{
						hitInfo.collider = box;
						hitInfo.distance = distance;
						hitInfo.point = ray.origin + ray.direction * distance;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public AudioClip clip;
		private bool playing;

		/// <summary>
		/// Stays true until Stop, even after the clip would have ended; in Unity, a clip that does
		/// not loop stops by itself.
		/// </summary>
		public bool isPlaying { get { return playing && clip != null; } }

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 rotationRateUnbiased;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The device's input, set by whoever plays the device: held buttons are "down" on the first
	// frame they are held.
	public static class Input
	{
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope();
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool[] mouseButtons = new bool[3];
		public static List<string> buttons = new List<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool[] lastMouseButtons = new bool[3];
		internal static List<string> lastButtons = new List<string>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButton(int button)
		{
			return mouseButtons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtons[button] && !lastMouseButtons[button];
		}

		public static bool GetButtonDown(string buttonName)
		{
			return buttons.Contains(buttonName) && !lastButtons.Contains(buttonName);
		}

		/// <summary>
		/// A name missing from axes gives 0 here; Unity throws ArgumentException for an axis not in
		/// its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	// The screen's size and the device's fill rate, set by whoever plays the device.
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class SystemInfo
	{
		public static int graphicsPixelFillrate = 10000;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine(exception);
		}
	}

	public static class Random
	{
		private static System.Random generator = new System.Random();

		// max is exclusive.
		public static int Range(int min, int max)
		{
			// min greater than max throws ArgumentOutOfRangeException from System.Random.Next;
			// Unity's Range does not throw.
			return generator.Next(min, max);
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static int levelToLoad = -1;
		private static readonly byte[] BlankPng = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 1,
			0, 0, 0, 1, 8, 6, 0, 0, 0, 31, 21, 196, 137, 0, 0, 0, 11, 73, 68, 65, 84, 120, 156, 99, 96, 0, 2, 0, 0, 5, 0, 1,
			122, 94, 171, 63, 0, 0, 0, 0, 73, 69, 78, 68, 174, 66, 96, 130 };

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			levelToLoad = index;
		}

		public static void Quit()
		{
			// Only logs; unlike Unity, the program keeps running afterwards.
			Debug.Log("Application.Quit");
		}

		public static void OpenURL(string url)
		{
			// Only logs the address; unlike Unity, no browser is opened.
			Debug.Log("Application.OpenURL " + url);
		}

		// Nothing is drawn, so a screenshot is a blank image.
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, BlankPng);
		}

		public static string persistentDataPath
		{
			get
			{
				// A fixed folder under the user's home, created on each read, rather than Unity's
				// per-platform path for the app.
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local/share/racing-game");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
