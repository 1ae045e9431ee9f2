/*
 * Before loading a scene, Session resets every static field the tests read and sends console
 * output into a fresh Log. The tests then drive the scene through Program.Run commands. Parallel
 * test runs are turned off because this state is static and shared between tests.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new run of the game on one of the example's scenes, driven with the example's commands.
/// </summary>
static class Session
{
	/// <summary>
	/// Log is replaced on each Start, so it only holds output written since the latest Start.
	/// </summary>
	public static StringWriter Log;

	public static void Start(string scene, int saves = 0)
	{
		Parser.listSaveItem = new System.Collections.Generic.List<object>();
		Parser.currentSaveItem = null;
		Parser.ShowAd = 0;
		ModeManager.mode = ModeManagerOld.mode = "LAKOVI";
		InterfejsAnimacije.state = 2;
		Farbanje.isInFarbanjeMode = true;
		Stikerovanje.isInStikerovanjeMode = false;
		ZenvirixCMS.bannerReady = false;
		Console.SetOut(Log = new StringWriter());
		// Fake saves "save 0", "save 1" and so on are added before the scene loads, so the scene
		// starts with them in place.
		for (int i = 0; i < saves; i++)
			Parser.listSaveItem.Add("save " + i);
		Scene.Load(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	public static void Tap(int x, int y)
	{
		// A tap is a down and an up at the same point, with no frames run between them.
		Do("down " + x + " " + y, "up " + x + " " + y);
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static AnimationState Clip(string objectName, string clip)
	{
		return Find(objectName).animation[clip];
	}

	public static float Frame(string objectName, string clip)
	{
		AnimationState state = Clip(objectName, clip);
		// normalizedTime times the length in seconds times the frame rate gives the frame. For
		// example, 0.25 × 4 s × 50 fps = 50.
		return state.normalizedTime * state.length * Animation.frameRate;
	}
}
