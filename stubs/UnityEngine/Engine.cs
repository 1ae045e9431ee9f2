// Stand-in for the Unity engine (not rebuilt here): what the host calls to run the scene's frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Forgets the scene and the engine's state, before a new scene is laid out.
		/// </summary>
		public static void Reset()
		{
			GameObject.all.Clear();
			Time.time = 0;
			Time.frameCount = 0;
			Input.SetMouse(false, new Vector3());
			Application.systemLanguage = SystemLanguage.English;
		}

		/// <summary>
		/// One frame: Awake of new scripts, then their Start, every Update, the coroutines, then the
		/// playing clips.
		/// </summary>
		public static void Step()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (component is MonoBehaviour)
							behaviours.Add((MonoBehaviour)component);
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.Call("Update");
			foreach (MonoBehaviour behaviour in behaviours)
				behaviour.RunCoroutines();
			foreach (GameObject gameObject in GameObject.all.ToArray())
				if (gameObject.activeInHierarchy && gameObject.animation != null)
					gameObject.animation.Advance();
			Time.time += Time.deltaTime;
			Time.frameCount++;
			Input.EndFrame();
		}
	}
}
