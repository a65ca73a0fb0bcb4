// Stand-in for the game engine's own part (not an engine API): the objects of the running levels and
// the frame loop that starts their scripts, moves rigidbodies, sends trigger messages and loads levels.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyed = new List<Object>();
		private static HashSet<KeyValuePair<Rigidbody, BoxCollider>> inside = new HashSet<KeyValuePair<Rigidbody, BoxCollider>>();
		private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		// Answers that plug-ins give on the main thread after the call that asked for them returned.
		internal static List<Action> later = new List<Action>();

		/// <summary>
		/// One frame: Start on scripts not yet started, FixedUpdate, the physics step, Update, then
		/// what was destroyed or loaded during the frame, then plug-ins' answers. Only active objects'
		/// enabled scripts run.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			RunScripts(null);
			RunScripts("FixedUpdate");
			Step(deltaTime);
			RunScripts("Update");
			EndFrame();
		}

		public static void Run(float seconds, float deltaTime)
		{
			for (int frame = (int)Math.Round(seconds / deltaTime); frame > 0; frame--)
			{
				Frame(deltaTime);
			}
		}

		// Empties the world and the device's input, as a fresh start of the program.
		public static void Reset()
		{
			objects.Clear();
			destroyed.Clear();
			inside.Clear();
			later.Clear();
			Application.loadedLevel = 0;
			Application.levelToLoad = -1;
			Input.acceleration = Vector3.zero;
			Input.gyro = new Gyroscope();
			Input.touches = new Touch[0];
			Input.mouseButtons = new bool[3];
			Input.lastMouseButtons = new bool[3];
			Input.buttons.Clear();
			Input.lastButtons.Clear();
			Input.axes.Clear();
			Time.deltaTime = 0;
		}

		static void RunScripts(string method)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour script = c as MonoBehaviour;
					if (script == null || !go.activeSelf || !script.enabled) continue;
					if (!script.started)
					{
						script.started = true;
						Call(script, "Start", null);
					}
					if (method != null) Call(script, method, null);
				}
			}
		}

		// Moves each rigidbody by its forces and velocities, then sends the trigger exits and entries.
		static void Step(float dt)
		{
			List<KeyValuePair<Rigidbody, BoxCollider>> exits = new List<KeyValuePair<Rigidbody, BoxCollider>>();
			List<KeyValuePair<Rigidbody, BoxCollider>> entries = new List<KeyValuePair<Rigidbody, BoxCollider>>();
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body == null || !go.activeSelf) continue;
				body.velocity += body.force / body.mass * dt;
				body.force = Vector3.zero;
				body.transform.position += body.velocity * dt;
				body.transform.rotation = Quaternion.Euler(body.angularVelocity * (float)(dt * 180 / Math.PI)) * body.transform.rotation;
				foreach (GameObject other in objects.ToArray())
				{
					BoxCollider box = other.GetComponent<BoxCollider>();
					if (box == null || other == go || !other.activeSelf || !box.enabled || !box.isTrigger) continue;
					KeyValuePair<Rigidbody, BoxCollider> pair = new KeyValuePair<Rigidbody, BoxCollider>(body, box);
					bool now = box.Contains(body.transform.position);
					if (now && inside.Add(pair)) entries.Add(pair);
					if (!now && inside.Remove(pair)) exits.Add(pair);
				}
			}
			foreach (KeyValuePair<Rigidbody, BoxCollider> pair in exits) Send(pair, "OnTriggerExit");
			foreach (KeyValuePair<Rigidbody, BoxCollider> pair in entries) Send(pair, "OnTriggerEnter");
		}

		static void Send(KeyValuePair<Rigidbody, BoxCollider> pair, string message)
		{
			foreach (Component c in pair.Value.gameObject.components.ToArray()) Call(c, message, pair.Key.GetComponent<Collider>());
			foreach (Component c in pair.Key.gameObject.components.ToArray()) Call(c, message, pair.Value);
		}

		static void EndFrame()
		{
			if (Application.levelToLoad >= 0)
			{
				foreach (GameObject go in objects)
				{
					if (!go.kept) destroyed.Add(go);
				}
				Application.loadedLevel = Application.levelToLoad;
				Application.levelToLoad = -1;
			}
			foreach (Object obj in destroyed)
			{
				GameObject go = obj as GameObject;
				if (go != null) objects.Remove(go);
				else ((Component)obj).gameObject.components.Remove((Component)obj);
			}
			destroyed.Clear();
			inside.RemoveWhere(p => !objects.Contains(p.Key.gameObject) || !objects.Contains(p.Value.gameObject));
			Input.lastMouseButtons = (bool[])Input.mouseButtons.Clone();
			Input.lastButtons = new List<string>(Input.buttons);
			Action[] answers = later.ToArray();
			later.Clear();
			foreach (Action answer in answers) answer();
		}

		/// <summary>
		/// Calls a script's message method by name, as the engine does: private or public, with no
		/// argument or with the other Collider.
		/// </summary>
		internal static void Call(Component target, string message, Collider other)
		{
			string key = target.GetType().FullName + "." + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ParameterInfo[] p = m.GetParameters();
						if (m.Name == message && (p.Length == 0 || (p.Length == 1 && p[0].ParameterType == typeof(Collider)))) method = m;
					}
				}
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { other });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
