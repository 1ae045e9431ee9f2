/*
 * HideUndoButton hides the "Undo" child of this script's object.
 */
using UnityEngine;

public class Interfejs : MonoBehaviour {

	public void HideUndoButton()
	{
		transform.FindChild("Undo").gameObject.SetActive(false);
	}
}
