using UnityEngine;

/// <summary>
/// A card of the load list: the save it shows, opened by a tap.
/// </summary>
public class LoadItem : MonoBehaviour {

	public object saveItem;

	public void clikOnMe()
	{
		Parser.currentSaveItem = saveItem;
		GameObject.Find("Main Camera").animation.PlayFromEnd("Meni ide ka load");
		GameObject.Find("Interfejs kamera").animation.PlayFromEnd("Meni ide ka load interfejs");
	}
}
