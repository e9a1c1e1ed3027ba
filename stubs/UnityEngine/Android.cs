/*
 * Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). No Java runs here:
 * the game's plug-in runs on a phone. Each call is printed with its class, method and arguments.
 * The plug-in's answers come back as UnitySendMessage, which the host gives with SendMessage.
 */
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Engine.Print("android " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");
		}

		/// <summary>An object of the plug-in's class where one is asked for, else the type's default.</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Answer<T>();
		}

		public T GetStatic<T>(string fieldName)
		{
			Engine.Print("android " + className + "." + fieldName);
			return Answer<T>();
		}

		T Answer<T>()
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
