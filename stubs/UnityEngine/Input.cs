// Stand-in for the Unity engine (not rebuilt here): the pointer, the screen, the clock and the device.
using System;

namespace UnityEngine
{
	public static class Input
	{
		static bool held, down, up;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up;
		}

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		/// <summary>
		/// For the host: the pointer, pressed or not, at a screen pixel, for the next frame.
		/// </summary>
		public static void SetMouse(bool pressed, Vector3 position)
		{
			down = pressed && !held;
			up = held && !pressed;
			held = pressed;
			mousePosition = position;
		}

		internal static void EndFrame()
		{
			down = up = false;
		}
	}

	public static class Screen
	{
		public static int width = 320;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime { get { return 1 / Animation.frameRate; } }

		public static float time { get; internal set; }

		public static int frameCount { get; internal set; }
	}

	public static class Mathf
	{
		public static float Abs(float value)
		{
			return Math.Abs(value);
		}

		public static float Floor(float value)
		{
			return (float)Math.Floor(value);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum SystemLanguage { English, SerboCroatian }

	public static class Application
	{
		// This build is the Android one.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// For the host: the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine("(sound " + name + ")");
		}
	}
}
