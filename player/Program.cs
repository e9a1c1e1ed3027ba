/*
 * The player: a console host that does Unity's part for the game's scripts. It creates the objects
 * a scene would hold, from commands, drives the engine stand-in's frames and feeds it touches and
 * keys. It reads and runs, and nothing more. The commands are listed in README.md.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The lookup flags for Member: public and non-public, instance and static, so get and set can
	/// reach private serialized fields and static members alike.
	/// </summary>
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	static int Main(string[] args)
	{
		string script = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--platform")
			{
				// An option takes the next argument as its value, so "--platform Android" sets the
				// platform and skips "Android"; the name must match a RuntimePlatform member.
				Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			}
			else if (args[i] == "--data")
			{
				Application.persistentDataPath = Path.GetFullPath(args[++i]);
			}
			else
			{
				script = args[i];
			}
		}
		TextReader input = script == null ? Console.In : File.OpenText(script);
		string line;
		// Reading stops at end of input or once a script has called Application.Quit.
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			// Everything after the first '#' is dropped, so "wait 1 # pause" runs as "wait 1";
			// blank lines are skipped.
			line = line.Split('#')[0].Trim();
			if (line.Length == 0)
			{
				continue;
			}
			try
			{
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				// The whole line goes along too, so set and send can read a value containing
				// spaces through Rest.
				Run(words[0], words.Skip(1).ToArray(), line);
			}
			catch (Exception e)
			{
				// A failing command prints one error line and the loop goes on; a failure inside a
				// reflective call arrives wrapped, so its inner message is shown.
				Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
			}
		}
		return 0;
	}

	static void Run(string command, string[] words, string line)
	{
		switch (command)
		{
			case "new":
				New(words);
				break;
			case "set":
				// Rest(line, 2) skips "set" and the target, so "set Ball.Label.text Hello world"
				// sets "Hello world".
				Set(words[0], Rest(line, 2));
				break;
			case "touch":
				GameObject touched = Named(words[0]);
				// Each point is "x,y" with an optional "*frames": "1,2*5 3,0" gives ((1,2),5) and
				// ((3,0),1). Parsing is done before Press, so a bad point fails before any frame
				// runs.
				var path = words.Skip(1).Select(point => point.Split('*'))
					.Select(at => (xy: at[0].Split(',').Select(Number).ToArray(), frames: at.Length > 1 ? int.Parse(at[1]) : 1)).ToList();
				// Press runs one frame with the finger down, each point then holds for its frames,
				// and Release runs one more frame with the finger lifted.
				Engine.Press(touched);
				foreach (var (xy, frames) in path)
				{
					Engine.Drag(new Vector2(xy[0], xy[1]), frames);
				}
				Engine.Release();
				break;
			case "key":
				Engine.HoldKey(Enum.Parse<KeyCode>(words[0]), words.Length > 1 ? int.Parse(words[1]) : 1);
				break;
			case "send":
				if (words.Length > 2)
				{
					// With a third word, the rest of the line is sent as one string, which the
					// engine converts to the method's parameter type.
					Named(words[0]).SendMessage(words[1], Rest(line, 3));
				}
				else
				{
					Named(words[0]).SendMessage(words[1]);
				}
				// Applies the Destroys and level load the message asked for now, without running a
				// frame.
				Engine.Flush();
				break;
			case "wait":
				// Seconds become rounded frames at 30 a second: "wait 0.5" runs 15 frames, "wait
				// 0.01" none.
				Engine.Run(Number(words[0]));
				break;
			case "show":
				Show(Named(words[0]));
				break;
			case "get":
				Get(words[0]);
				break;
			case "prefs":
				string text = PlayerPrefs.GetString(words[0], null);
				// A string preference prints as is; otherwise an existing key is read as an int,
				// and a missing one prints "(none)".
				Console.WriteLine(words[0] + " = " + (text ?? (PlayerPrefs.HasKey(words[0]) ? PlayerPrefs.GetInt(words[0]).ToString() : "(none)")));
				break;
			case "load":
				// LoadLevel only records the level; Flush loads it, destroying root objects not
				// kept by DontDestroyOnLoad.
				Application.LoadLevel(int.Parse(words[0]));
				Engine.Flush();
				break;
			case "ads":
				ConsoliAds.Instance.adAvailable = words[0] == "on";
				break;
			default:
				throw new ArgumentException("unknown command " + command);
		}
	}

	/// <summary>new NAME [Type ...] [at X Y] [in PARENT] [off]</summary>
	static void New(string[] words)
	{
		Vector3 position = Vector3.zero;
		GameObject parent = null;
		bool active = true;
		var components = new System.Collections.Generic.List<Type>();
		for (int i = 1; i < words.Length; i++)
		{
			if (words[i] == "at")
			{
				position = new Vector3(Number(words[++i]), Number(words[++i]), 0);
			}
			else if (words[i] == "in")
			{
				parent = Named(words[++i]);
			}
			else if (words[i] == "off")
			{
				active = false;
			}
			else
			{
				components.Add(Type(words[i]));
			}
		}
		GameObject go = new GameObject(words[0]);
		// The parent is set before the position, so "at" gives a world position, not an offset
		// from the parent.
		go.transform.parent = parent?.transform;
		go.transform.position = position;
		// Deactivating before adding components means that with "off" their Awake waits until the
		// object becomes active.
		go.SetActive(active);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
	}

	static void Show(GameObject go)
	{
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		Renderer renderer = go.GetComponent<Renderer>();
		tk2dSpriteAnimator animator = go.GetComponent<tk2dSpriteAnimator>();
		AudioSource sound = go.GetComponent<AudioSource>();
		Console.WriteLine(string.Join(" ", new[]
		{
			go.name, go.activeInHierarchy ? "active" : "inactive",
			"at " + go.transform.position, "scale " + go.transform.localScale,
			"z " + go.transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture),
			sprite == null ? null : "sprite " + sprite.Collection.SpriteName(sprite.spriteId) + " " + sprite.color,
			renderer == null ? null : "order " + renderer.sortingOrder + (renderer.enabled ? "" : " hidden"),
			animator == null ? null : animator.Playing ? "animating" : "still",
			sound == null ? null : sound.isPlaying ? "sounding" : "silent",
		}.Where(part => part != null)));
	}

	/// <summary>get Type.member.member… : a static value, followed by reflection.</summary>
	static void Get(string path)
	{
		string[] names = path.Split('.');
		Type type = Type(names[0]);
		object value = null;
		foreach (string name in names.Skip(1))
		{
			MemberInfo member = Member(type, name);
			// The first member is read statically from a null value; each later one is looked up
			// on the runtime type of the value before it, and a null there leaves type object, so
			// the next name fails as unknown.
			value = member is FieldInfo field ? field.GetValue(value) : ((PropertyInfo)member).GetValue(value);
			type = value?.GetType() ?? typeof(object);
		}
		Console.WriteLine(path + " = " + (value ?? "null"));
	}

	/// <summary>set NAME.Type.field VALUE : an inspector field, public or [SerializeField].</summary>
	static void Set(string target, string text)
	{
		string[] path = target.Split('.');
		// "Ball.Mover.speed" names the object Ball, its Mover component and the member speed.
		Component component = Named(path[0]).GetComponent(Type(path[1])) ?? throw new ArgumentException(path[0] + " has no " + path[1]);
		MemberInfo member = Member(component.GetType(), path[2]);
		if (member is FieldInfo field && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
		{
			field.SetValue(component, Value(field.FieldType, text));
		}
		else if (member is PropertyInfo property && property.SetMethod?.IsPublic == true)
		{
			property.SetValue(component, Value(property.PropertyType, text));
		}
		else
		{
			throw new ArgumentException(path[1] + "." + path[2] + " is not an inspector field");
		}
	}

	static MemberInfo Member(Type type, string name)
	{
		// GetMember also returns methods, so only the first field or property of that name counts.
		return type.GetMember(name, Members).FirstOrDefault(m => m is FieldInfo || m is PropertyInfo)
			?? throw new ArgumentException("unknown field " + type.Name + "." + name);
	}

	/// <summary>A number, true/false, text, an enum member, or an object's name (the object, or its component of that type).</summary>
	static object Value(Type type, string text)
	{
		if (type == typeof(GameObject))
		{
			return Named(text);
		}
		if (typeof(Component).IsAssignableFrom(type))
		{
			return Named(text).GetComponent(type) ?? throw new ArgumentException(text + " has no " + type.Name);
		}
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		// Invariant culture makes "0.5" one half in any locale.
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static GameObject Named(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("unknown object " + name);
	}

	/// <summary>A script of src/ or a type of the stand-ins.</summary>
	static Type Type(string name)
	{
		return new[] { typeof(GameManager).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
			.FirstOrDefault(t => t.Name == name && t.IsPublic) ?? throw new ArgumentException("unknown type " + name);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Rest(string line, int words)
	{
		// Splitting into at most words+1 pieces keeps the last piece's inner spaces: "send Ball
		// Say hi there" with 3 gives "hi there"; nothing left gives "".
		return line.Split(' ', words + 1, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(words) ?? "";
	}
}
