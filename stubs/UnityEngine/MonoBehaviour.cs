// Stand-in for the Unity engine (not rebuilt here): scripts, found by their methods' names, and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		class Routine
		{
			public string name;
			public IEnumerator body;
			public int frame;
			public float time;
		}

		readonly List<Routine> routines = new List<Routine>();
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Begin(new Routine { body = routine });
		}

		public void StartCoroutine(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, AnyMethod);
			object[] values = method.GetParameters().Length == 0 ? null : new object[] { value };
			Begin(new Routine { name = methodName, body = (IEnumerator)method.Invoke(this, values) });
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(routine => routine.name == methodName);
		}

		void Begin(Routine routine)
		{
			if (MoveNext(routine))
				routines.Add(routine);
		}

		/// <summary>
		/// Runs the routine to its next yield; it goes on next frame, or once its WaitForSeconds is over.
		/// </summary>
		bool MoveNext(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = Time.frameCount + 1;
			routine.time = wait == null ? 0 : Time.time + wait.seconds;
			return true;
		}

		internal void RunCoroutines()
		{
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && Time.frameCount >= routine.frame && Time.time >= routine.time && !MoveNext(routine))
					routines.Remove(routine);
		}

		/// <summary>
		/// Calls the named method if this script has one; an error in it is logged, as the engine does.
		/// </summary>
		internal bool Call(string methodName, params object[] values)
		{
			MethodInfo method = GetType().GetMethod(methodName, AnyMethod);
			if (method == null)
				return false;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : values);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
