/*
 * Stand-in for the Unity engine's player loop. Not Unity: the player (player/) and the tests drive
 * it. Each Frame: the finger's OnMouseDown, OnMouseDrag or OnMouseUp reaches the object the host
 * named, if it has a collider; Start runs before a script's first Update; Update runs on the
 * scripts of active objects; coroutines resume after their WaitForSeconds or null; then the
 * frame's Destroys happen, and a level asked for with Application.LoadLevel is loaded: every
 * object not kept by DontDestroyOnLoad is destroyed (there are no scene files: the host then
 * creates the next scene's objects). What a person would notice is printed, one line each, and
 * kept in Lines; an exception in a script is printed and kept in Errors, and the frame goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 30;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static int? levelToLoad;
		static GameObject touched;
		internal static Finger finger;

		internal enum Finger { Up, Down, Held, Lifted }

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int resumeFrame;
		}

		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static TextWriter Out = Console.Out;

		public static int FrameCount { get; private set; }

		public static bool QuitRequested { get; internal set; }

		/// <summary>Every object that is not destroyed, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;

		/// <summary>The iPhone natives that TestingSDK imports from "__Internal" are the library built from stubs/ios.</summary>
		[ModuleInitializer]
		internal static void ResolveNatives()
		{
			AssemblyLoadContext.Default.ResolvingUnmanagedDll += (assembly, library) => library == "__Internal"
				? NativeLibrary.Load(Path.Combine(Path.GetDirectoryName(typeof(Engine).Assembly.Location), "libnatives.so"))
				: IntPtr.Zero;
		}

		public static void Print(string line)
		{
			Lines.Add(line);
			Out.WriteLine(line);
		}

		/// <summary>Destroys every object and starts again from frame 0, level 0, in the editor.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				Kill(go);
			}
			scripts.Clear();
			routines.Clear();
			doomed.Clear();
			levelToLoad = null;
			touched = null;
			finger = Finger.Up;
			Input.keys.Clear();
			Input.keysDown.Clear();
			Lines.Clear();
			Errors.Clear();
			FrameCount = 0;
			QuitRequested = false;
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.WindowsEditor;
			Cursor.visible = true;
			Random.generator = new System.Random(1);
		}

		public static void Frame()
		{
			FrameCount++;
			if (touched != null && touched.activeInHierarchy && touched.GetComponent<Collider>() != null)
			{
				Broadcast(touched, finger == Finger.Down ? "OnMouseDown" : finger == Finger.Held ? "OnMouseDrag" : "OnMouseUp");
			}
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (Runs(script) && !script.started)
				{
					script.started = true;
					Call(script, "Start", null);
				}
			}
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (Runs(script) && script.started)
				{
					Call(script, "Update", null);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && FrameCount >= routine.resumeFrame)
				{
					Step(routine);
				}
			}
			Flush();
			Input.keysDown.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--)
			{
				Frame();
			}
		}

		/// <summary>A finger down on this object, at its position, for one frame.</summary>
		public static void Press(GameObject target)
		{
			touched = target;
			Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
			finger = Finger.Down;
			Frame();
			finger = Finger.Held;
		}

		/// <summary>The held finger at this world point for some frames.</summary>
		public static void Drag(Vector2 point, int frames = 1)
		{
			Input.mousePosition = Camera.main.WorldToScreenPoint(point);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		public static void Release()
		{
			finger = Finger.Lifted;
			Frame();
			finger = Finger.Up;
			touched = null;
		}

		public static void HoldKey(KeyCode key, int frames = 1)
		{
			Input.keys.Add(key);
			Input.keysDown.Add(key);
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
			Input.keys.Remove(key);
		}

		/// <summary>The end of a frame: the Destroys asked for, then the level asked for.</summary>
		public static void Flush()
		{
			while (doomed.Count > 0)
			{
				Object[] batch = doomed.ToArray();
				doomed.Clear();
				foreach (Object o in batch)
				{
					Kill(o);
				}
			}
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.transform.parent == null && !go.kept)
					{
						Kill(go);
					}
				}
				Application.loadedLevel = level;
				Print("load level " + level);
			}
		}

		internal static void LoadLevel(int level)
		{
			levelToLoad = level;
		}

		internal static void Destroy(Object obj)
		{
			if (obj && !(obj is Transform))
			{
				doomed.Add(obj);
			}
		}

		internal static void Added(MonoBehaviour script)
		{
			scripts.Add(script);
			if (script.gameObject.activeInHierarchy)
			{
				Awake(script);
			}
		}

		/// <summary>Scripts wake when their object first becomes active; coroutines stop when it goes inactive.</summary>
		internal static void ActiveChanged(GameObject go)
		{
			if (go.activeInHierarchy)
			{
				foreach (MonoBehaviour script in Scripts(go).Where(s => !s.awoken && s.gameObject.activeInHierarchy).ToList())
				{
					Awake(script);
				}
			}
			else
			{
				routines.RemoveAll(r => r.owner.gameObject != null && !r.owner.gameObject.activeInHierarchy);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().Concat(go.transform.children.SelectMany(child => Scripts(child.gameObject)));
		}

		static void Awake(MonoBehaviour script)
		{
			script.awoken = true;
			Call(script, "Awake", null);
		}

		static bool Runs(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		/// <summary>Reaches the method of that name on every script of an active object, private ones too.</summary>
		internal static void SendMessage(GameObject go, string method, object value)
		{
			if (!go.activeInHierarchy || !Broadcast(go, method, value))
			{
				Error("SendMessage " + method + " has no receiver on " + go.name);
			}
		}

		static bool Broadcast(GameObject go, string method, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
			{
				received |= !script.destroyed && Call(script, method, value);
			}
			return received;
		}

		/// <summary>A method that returns IEnumerator runs as a coroutine.</summary>
		static bool Call(MonoBehaviour script, string method, object value)
		{
			MethodInfo info = Message(script.GetType(), method);
			if (info == null)
			{
				return false;
			}
			ParameterInfo[] parameters = info.GetParameters();
			try
			{
				object[] arguments = parameters.Length == 0 ? null : new[] { Argument(value, parameters[0].ParameterType) };
				if (info.Invoke(script, arguments) is IEnumerator routine)
				{
					StartCoroutine(script, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException, script, method);
			}
			return true;
		}

		static object Argument(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value))
			{
				return value == null && type.IsValueType ? Activator.CreateInstance(type) : value;
			}
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		static MethodInfo Message(Type type, string method)
		{
			if (!messages.TryGetValue((type, method), out MethodInfo info))
			{
				for (Type t = type; t != null && info == null; t = t.BaseType)
				{
					info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == method && m.GetParameters().Length <= 1);
				}
				messages[(type, method)] = info;
			}
			return info;
		}

		static void Fail(Exception e, MonoBehaviour script, string method)
		{
			string at = e.StackTrace?.Split('\n')[0].Trim();
			Error("exception " + e.GetType().Name + " in " + script.GetType().Name + "." + method + ": " + e.Message + " " + at);
		}

		static void Error(string line)
		{
			Errors.Add(line);
			Print(line);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			bool more;
			try
			{
				more = !routine.owner.destroyed && routine.body.MoveNext();
			}
			catch (Exception e)
			{
				Fail(e, routine.owner, "coroutine");
				more = false;
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			int frames = routine.body.Current is WaitForSeconds wait ? (int)Math.Ceiling(wait.seconds * FramesPerSecond - 0.001) : 1;
			routine.resumeFrame = FrameCount + Math.Max(1, frames);
		}

		static void Kill(Object o)
		{
			if (o.destroyed)
			{
				return;
			}
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					Kill(child.gameObject);
				}
				foreach (Component component in go.components.ToArray())
				{
					Kill(component);
				}
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (o is MonoBehaviour script)
			{
				scripts.Remove(script);
				routines.RemoveAll(r => r.owner == script);
				if (script.awoken)
				{
					Call(script, "OnDestroy", null);
				}
			}
			o.destroyed = true;
			if (o is Component c && !(o is Transform))
			{
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>A blank placeholder PNG (there is no renderer), written where a capture is asked for.</summary>
		internal static void SavePlaceholderImage(string path)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC"));
		}
	}
}
