using UnityEngine;

/// <summary>
/// Plays the game's sounds from the sound source on its object.
/// </summary>
public class SoundManager : MonoBehaviour {

	private static SoundManager instance;

	void Awake()
	{
		instance = this;
	}

	public static void PlayClick()
	{
		instance.audio.Play();
	}
}
