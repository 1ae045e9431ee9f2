// Stand-in for the Unity engine (not rebuilt here): clips that only keep their time; nothing is drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Component, IEnumerable
	{
		public const float frameRate = 30;

		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		/// <summary>
		/// For the host: a clip of that many frames; endEvent is the message sent when it ends.
		/// </summary>
		public void AddClip(string name, int frames, string endEvent = null)
		{
			states[name] = new AnimationState { name = name, length = frames / frameRate, endEvent = endEvent };
		}

		public void Play(string name)
		{
			states[name].playing = true;
		}

		public void Stop(string name)
		{
			states[name].playing = false;
		}

		public bool IsPlaying(string name)
		{
			return states[name].playing;
		}

		public IEnumerator GetEnumerator()
		{
			return states.Values.GetEnumerator();
		}

		/// <summary>
		/// A frame of play: a clip that reaches its end in the direction it plays stops there and
		/// sends its end event with its name.
		/// </summary>
		internal void Advance()
		{
			foreach (AnimationState state in new List<AnimationState>(states.Values))
			{
				if (!state.playing)
					continue;
				state.normalizedTime += state.speed * Time.deltaTime / state.length;
				if (state.speed > 0 && state.normalizedTime >= 1 || state.speed < 0 && state.normalizedTime <= 0)
				{
					state.normalizedTime = state.speed > 0 ? 1 : 0;
					state.playing = false;
					if (state.endEvent != null)
						gameObject.SendMessage(state.endEvent, state.name);
				}
			}
		}
	}

	public class AnimationState
	{
		public string name;
		public float length;
		public float normalizedTime;
		public float speed = 1;
		internal bool playing;
		internal string endEvent;
	}
}
