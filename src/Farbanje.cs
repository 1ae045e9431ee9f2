using UnityEngine;

/// <summary>
/// The paint tool. LAKOVI is the first category, so painting is on at start.
/// </summary>
public class Farbanje : MonoBehaviour {

	public static bool isInFarbanjeMode = true;
}
