using UnityEngine;

/// <summary>
/// The hand's animation; Target is what the hand goes to.
/// </summary>
public class AnimationSaka : MonoBehaviour {

	public int Target;
}
