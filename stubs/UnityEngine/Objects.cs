/*
 * Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
 * MonoBehaviour, Transform and the attributes the game's scripts use. It is not Unity: a plain
 * replacement, holding only what the scripts, the player and the tests call, so that the scripts
 * run on .NET. Engine.cs drives it frame by frame. A child's position follows its parent's
 * position; parents' rotation and scale are not applied to their children.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quaternion = System.Numerics.Quaternion;

// The scripts name these namespaces in using directives and use nothing in them.
namespace UnityEngine.UI { internal static class Namespace { } }
namespace UnityEngine.Advertisements { internal static class Namespace { } }

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.kept = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform(this);
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				Engine.ActiveChanged(this);
			}
		}

		/// <summary>Finds an object by name among those active in the hierarchy.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds the components that [RequireComponent] names first; a script on an active object wakes at once.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(required.type) == null)
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour script)
			{
				Engine.Added(script);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public void SendMessage(string methodName)
		{
			Engine.SendMessage(this, methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject?.transform;

		public override string name
		{
			get => gameObject?.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>Runs the routine to its first yield now; the engine resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
			return new Coroutine();
		}
	}

	public sealed class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 local;
		Quaternion rotation = Quaternion.Identity;

		internal Transform(GameObject owner)
		{
			gameObject = owner;
		}

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;

		public int childCount => children.Count;

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Vector3 forward => Direction(0, 0, 1);

		public Vector3 up => Direction(0, 1, 0);

		public Vector3 right => Direction(1, 0, 0);

		/// <summary>Degrees, each in [0, 360): z about the z axis, then x, then y, as Unity orders them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Quaternion q = rotation;
				float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1f, 1f));
				float y = MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
			set => rotation = Euler(value);
		}

		/// <summary>Turns by these Euler degrees about the object's own axes.</summary>
		public void Rotate(Vector3 eulers)
		{
			rotation = Quaternion.Normalize(rotation * Euler(eulers));
		}

		public void Translate(Vector3 translation)
		{
			position += Direction(translation.x, translation.y, translation.z);
		}

		Vector3 Direction(float x, float y, float z)
		{
			System.Numerics.Vector3 turned = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(x, y, z), rotation);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		static Quaternion Euler(Vector3 degrees)
		{
			const float radians = MathF.PI / 180;
			return Quaternion.CreateFromYawPitchRoll(degrees.y * radians, degrees.x * radians, degrees.z * radians);
		}

		static float Degrees(float radians)
		{
			float degrees = MathF.Round(radians * 180 / MathF.PI, 3);
			return (degrees % 360 + 360) % 360;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent)
		{
			type = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
