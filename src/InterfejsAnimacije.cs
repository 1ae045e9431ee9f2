using UnityEngine;

/// <summary>
/// The interface's animations. state is 2 while the interface stands still, 1 while the palette
/// moves.
/// </summary>
public class InterfejsAnimacije : MonoBehaviour {

	public static int state = 2;

	private string paleta = "Paleta";

	/// <summary>
	/// The current category's palette slides out and in again.
	/// </summary>
	public void MoveCurrentModPaleta()
	{
		animation.PlayFromStart(paleta);
		state = 1;
	}

	void Update()
	{
		if(state == 1 && !animation.IsPlaying(paleta))
			state = 2;
	}
}
