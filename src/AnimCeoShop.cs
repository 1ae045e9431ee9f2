using UnityEngine;

/// <summary>
/// The whole shop; maskaScroll is shown while the shop scrolls.
/// </summary>
public class AnimCeoShop : MonoBehaviour {

	public GameObject maskaScroll;
}
