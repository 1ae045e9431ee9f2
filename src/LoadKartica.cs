using UnityEngine;
using System.Collections;

/// <summary>
/// One row of the load list (LOAD_red_k). It shows saves number * thumbCount on its cards, and
/// takes another number as the list scrolls.
/// </summary>
public class LoadKartica : MonoBehaviour {

	public int startNum;

	public int number;

	private LoadKarticeManager manager;

	void Awake()
	{
		manager = transform.parent.GetComponent<LoadKarticeManager>();
		number = startNum;
	}

	IEnumerator SetStartNum(float delay)
	{
		yield return new WaitForSeconds(delay);
		number = startNum;
		SetThumb();
	}

	public void SetThumb()
	{
		for(int i = 0; i < manager.thumbCount; i++)
		{
			int index = number * manager.thumbCount + i;
			transform.FindChild("KARTICA LOAD " + i).GetComponent<LoadItem>().saveItem = index < Parser.listSaveItem.Count ? Parser.listSaveItem[index] : null;
		}
	}

	public void ClearThumb()
	{
		transform.FindChild("KARTICA LOAD 0").GetComponent<LoadItem>().saveItem = null;
		transform.FindChild("KARTICA LOAD 1").GetComponent<LoadItem>().saveItem = null;
	}

	public void Restart()
	{
		number = startNum;
	}

	public void SetLanguage()
	{
		transform.FindChild("Delete").GetComponent<TextMesh>().text = Application.systemLanguage == SystemLanguage.SerboCroatian ? "Obriši" : "Delete";
	}

	/// <summary>
	/// The row has passed the end of the scroll loop: it takes the row four back when the list goes
	/// backward, else four on, round the list's rows.
	/// </summary>
	public void SetNextNum()
	{
		number = ((number + (manager.isBackward ? -4 : 4)) % manager.countKartice + manager.countKartice) % manager.countKartice;
		SetThumb();
	}
}
