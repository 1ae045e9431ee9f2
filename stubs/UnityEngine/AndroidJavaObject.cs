// Stand-in for the Unity engine's bridge to Java (not rebuilt here). UnityPlayer's currentActivity
// stands for the Android activity with the CMS and ads plugin, which is not rebuilt either: it
// prints each call with its arguments.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(fieldName);
		}

		public void Call(string methodName, params object[] args)
		{
			string[] texts = Array.ConvertAll(args, arg => arg is string ? "\"" + arg + "\"" : Convert.ToString(arg));
			Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", texts) + ")");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
