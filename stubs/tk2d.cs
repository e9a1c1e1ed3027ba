/*
 * Replacement for tk2d (2D Toolkit)'s sprites and sprite animation, written from the game's calls
 * to it. The art is missing: every sprite is a blank placeholder one world unit square, and every
 * animation is one placeholder clip of ClipLength seconds. A collection gives each sprite name its
 * own id and keeps the name, so the name of a sprite's current frame can be shown; a sprite that
 * was given no collection uses one shared placeholder collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	internal static readonly tk2dSpriteCollectionData placeholder = new tk2dSpriteCollectionData();

	readonly List<string> names = new List<string> { "placeholder" };

	public int GetSpriteIdByName(string name)
	{
		int id = names.IndexOf(name);
		if (id < 0)
		{
			id = names.Count;
			names.Add(name);
		}
		return id;
	}

	public string SpriteName(int id)
	{
		return id >= 0 && id < names.Count ? names[id] : "#" + id;
	}
}

[RequireComponent(typeof(MeshRenderer))]
public class tk2dSprite : MonoBehaviour
{
	tk2dSpriteCollectionData collection;

	public tk2dSpriteCollectionData Collection
	{
		get => collection ? collection : tk2dSpriteCollectionData.placeholder;
		set => collection = value;
	}

	public int spriteId { get; set; }

	public Color color { get; set; } = new Color(1, 1, 1, 1);

	public int SortingOrder
	{
		get => GetComponent<MeshRenderer>().sortingOrder;
		set => GetComponent<MeshRenderer>().sortingOrder = value;
	}

	public void SetSprite(int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	public Bounds GetBounds()
	{
		return new Bounds(Vector3.zero, new Vector3(1, 1, 0));
	}
}

public class tk2dSpriteAnimationClip
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public const float ClipLength = 0.5f;

	readonly tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
	int framesLeft;

	/// <summary>Called once when the clip reaches its end.</summary>
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	public bool Playing => framesLeft > 0;

	/// <summary>A Play while the clip plays goes on with it.</summary>
	public void Play()
	{
		if (!Playing)
		{
			framesLeft = (int)Math.Round(ClipLength * Engine.FramesPerSecond);
		}
	}

	public void StopAndResetFrame()
	{
		framesLeft = 0;
	}

	void Update()
	{
		if (Playing && --framesLeft == 0)
		{
			AnimationCompleted?.Invoke(this, clip);
		}
	}
}
