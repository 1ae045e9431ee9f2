using UnityEngine;

/// <summary>
/// The sticker tool.
/// </summary>
public class Stikerovanje : MonoBehaviour {

	public static bool isInStikerovanjeMode;
}
