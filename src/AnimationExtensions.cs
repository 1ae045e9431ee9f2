using UnityEngine;
using System.Collections;

/// <summary>
/// Playing a clip from either end, and moving a stopped clip by frames round its loop.
/// </summary>
public static class AnimationExtensions {

	public static void PlayFromStart(this Animation animation, string clip)
	{
		animation[clip].speed = 1;
		animation[clip].normalizedTime = 0;
		animation.Play(clip);
	}

	/// <summary>
	/// Plays the clip backward (speed -1) from its end.
	/// </summary>
	public static void PlayFromEnd(this Animation animation, string clip)
	{
		animation[clip].speed = -1;
		animation[clip].normalizedTime = 1;
		animation.Play(clip);
	}

	public static IEnumerator PlayFrame(this Animation animation, string clip, float frames, float frameCount)
	{
		Move(animation[clip], frames / frameCount);
		yield break;
	}

	/// <summary>
	/// Like PlayFrame, and the row takes its next number when the clip passes the loop's end.
	/// </summary>
	public static IEnumerator PlayFrame(this Animation animation, string clip, float frames, float frameCount, LoadKartica row)
	{
		if(Move(animation[clip], frames / frameCount))
			row.SetNextNum();
		yield break;
	}

	/// <summary>
	/// Moves the clip by that many frames, evenly over the next ten frames.
	/// </summary>
	public static IEnumerator Play(this Animation animation, string clip, float frames, float frameCount)
	{
		for(int i = 0; i < 10; i++)
		{
			Move(animation[clip], frames / 10 / frameCount);
			yield return null;
		}
	}

	/// <summary>
	/// Moves the clip's time by part of its length, round 0..1. Says whether it went round.
	/// </summary>
	static bool Move(AnimationState state, float part)
	{
		float time = state.normalizedTime + part;
		state.normalizedTime = time - Mathf.Floor(time);
		return time < 0 || time >= 1;
	}
}
