using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh: a new engine at frame 0, the game's singletons gone, no saved
/// preferences. A test fails too if a script threw while it ran.
/// </summary>
public abstract class Scene : IDisposable
{
	protected Scene()
	{
		Engine.Reset();
		Engine.Out = TextWriter.Null;
		Application.persistentDataPath = Directory.CreateTempSubdirectory("spa").FullName;
		foreach (Type type in new[] { typeof(GameManager), typeof(ConsoliAds), typeof(AdsHandler), typeof(BgSoundController) })
		{
			type.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
	}

	public void Dispose()
	{
		string[] errors = Engine.Errors.ToArray();
		Engine.Reset();
		Assert.Empty(errors);
	}

	/// <summary>A named object at (x, y) with these components, as a scene would hold it.</summary>
	protected static GameObject Make(string name, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		foreach (Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	protected static GameObject Make(string name, params Type[] components)
	{
		return Make(name, 0, 0, components);
	}

	/// <summary>A finger down on the object, held at each point for some frames, then lifted.</summary>
	protected static void Touch(GameObject go, params (float x, float y, int frames)[] path)
	{
		Engine.Press(go);
		foreach ((float x, float y, int frames) in path)
		{
			Engine.Drag(new Vector2(x, y), frames);
		}
		Engine.Release();
	}

	protected static GameObject Named(string name)
	{
		return Engine.Objects.First(o => o.name == name);
	}

	protected static tk2dSprite Sprite(string name)
	{
		return Named(name).GetComponent<tk2dSprite>();
	}

	protected static float Alpha(string name)
	{
		return Sprite(name).color.a;
	}

	/// <summary>The name of the sprite's current frame in its collection.</summary>
	protected static string SpriteName(string name)
	{
		return Sprite(name).Collection.SpriteName(Sprite(name).spriteId);
	}

	protected static bool Printed(string line)
	{
		return Engine.Lines.Contains(line);
	}
}
