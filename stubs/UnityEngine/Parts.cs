/*
 * Stand-in for Unity's built-in components: AudioSource, ParticleSystem, the renderers, colliders
 * and Sprite. Not Unity: there is no sound or picture here. A sound or a burst of particles is a
 * blank placeholder: each Play is printed, and a sound plays for one second.
 */
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		int? playedAt;

		public bool isPlaying => playedAt is int frame && Engine.FrameCount - frame < Engine.FramesPerSecond;

		public void Play()
		{
			playedAt = Engine.FrameCount;
			Engine.Print("sound " + name);
		}

		public void Stop()
		{
			playedAt = null;
		}
	}

	/// <summary>Comes with its renderer, as Unity's does.</summary>
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public void Play()
		{
			Engine.Print("particles " + name);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;

		public int sortingOrder { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Sprite : Object
	{
	}
}
