/*
 * Switches the editing mode between four shop categories when one of their text labels on the
 * interface camera is tapped. The chosen mode is kept in the static field mode, and
 * listCurrentModeItems is reloaded from Parser for it, so other code can read both. A switch plays
 * the old mode's category clip from its end, and EndEvent then starts the new mode's clip. Taps
 * are ignored while the shop's scroll mask is active or while InterfejsAnimacije.state is not 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModeManager : MonoBehaviour {

	private Camera kamera;


	private GameObject clickedOn;

	public static List<object> listCurrentModeItems;

	InterfejsAnimacije interfaceAnimacije;
	
	private static Dictionary<string, int> cd;

	private static Dictionary<string, int> ce;

	/// <summary>
	/// Static, so Start loads the list for whatever mode was last set, not necessarily LAKOVI.
	/// </summary>
	public static string mode = "LAKOVI";
	
	private string lastCategory = "null";

	
	void Awake()
	{
		
		
		kamera = GameObject.Find("Interfejs kamera").camera;
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
	}
	public void SetListCurrentModeItems(string cat)
	{
		listCurrentModeItems = Parser.GetCategoryShop (cat); 
		Debug.Log ("LakItems " + cat + ".conut = " + listCurrentModeItems.Count);
	}
	
	// Use this for initialization
	void Start () 
	{
		Parser.SetFirstItemsFromDictionary();
		SetListCurrentModeItems (mode);
		animation.PlayFromStart("Polisher kategorija");
	}
	/// <summary>
	/// Only acts away from LAKOVI: it reverses the current clip, returns to LAKOVI and turns on
	/// painting alone; when already in LAKOVI, the flags stay as they are.
	/// </summary>
	public void Restart()
	{
		if(mode!="LAKOVI")
		{
			animation.PlayFromEnd(getAnimationName(mode));
			mode="LAKOVI";
			SetListCurrentModeItems("LAKOVI");
			DisableAllFlagsForEdit();
			Farbanje.isInFarbanjeMode = true;

		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.Find("Ceo SHOP").GetComponent<AnimCeoShop>().maskaScroll.activeSelf)
		{		
			return;
		}
		if (Input.GetMouseButtonDown(0)) 
		{
			clickedOn = RaycastFunction (Input.mousePosition);	
		} 
		else if (Input.GetMouseButtonUp(0)) 
		{					
			GameObject clickOther = RaycastFunction(Input.mousePosition);		

			if(clickOther != null && clickedOn != null &&  clickOther == clickedOn && InterfejsAnimacije.state == 2)
			{
								
				string newMode = "null";
				// Any label tap adds to the ad counter and resets the edit flags, even when it
				// names the current mode.
				if(clickOther.name == "Tekst cirkoni"  || clickOther.name == "Tekst nakit" || clickOther.name == "Tekst lakovi" || clickOther.name == "Tekst stikeri")
				{
					SoundManager.PlayClick();
					Parser.ShowAd++;

					GameObject.Find("Interfejs kamera").GetComponent<Interfejs>().HideUndoButton();
				    
				    DisableAllFlagsForEdit();
					
					switch (clickOther.name) 
					{
						case "Tekst cirkoni":
						newMode = "CIRKONI";
					    Stikerovanje.isInStikerovanjeMode = true;
						break;
					case "Tekst nakit":
						newMode = "JEWELS";
							GameObject.Find("Main Camera").GetComponent<AnimationSaka>().Target = 0;
						break;
					case "Tekst lakovi":
						newMode = "LAKOVI";
						Farbanje.isInFarbanjeMode = true;
						
						break;
					case "Tekst stikeri":
						newMode = "STICKERS";
						Stikerovanje.isInStikerovanjeMode = true;
						break;
						
					}

					// Clips and the list change only on a real switch; the clip to reverse is
					// chosen before mode changes.
					if(newMode != mode)
					{				
						interfaceAnimacije.MoveCurrentModPaleta();
						animation.PlayFromEnd(getAnimationName(mode));
						mode = newMode;
						SetListCurrentModeItems(mode);

						GameObject greskaChange = GameObject.Find("Change");
						// Plays the Change panel's parent clip from its end only when the panel's
						// y scale is above 0.5.
						if(greskaChange.transform.localScale.y > 0.5f)
						{
							greskaChange.transform.parent.animation.PlayFromEnd("Cirkon interfejs izlazi");
						}

					}

				}

			}
			
			
		}		
	}

	/// <summary>
	/// PATERNS shares the LAKOVI clip, and an unknown mode yields the literal "null".
	/// </summary>
	string getAnimationName(string tMode)
	{
		string retVal = "null";
		switch (tMode) {
		case "CIRKONI":
			retVal = "Cirkon kategorija";
			break;
		case "JEWELS":
			retVal = "jewels kategorija";
			break;
		case "LAKOVI":
			retVal = "Polisher kategorija";
			break;
		case "PATERNS":
			retVal = "Polisher kategorija";
			break;
		case "STICKERS":
			retVal = "Sticker kategorija";
			break;
		default:
			break;
		}
		return retVal;

	}

	/// <summary>
	/// Acts only for a clip at speed -1; it reads mode when called, so after a switch it starts the
	/// new mode's clip.
	/// </summary>
	void EndEvent(string clipName)
	{
		if(gameObject.animation[clipName].speed == -1)
		{
			animation.PlayFromStart(getAnimationName(mode));
		}
	}

	
	
	GameObject RaycastFunction(Vector3 vector)
	{
		
		// Layer 11 only, which is mask 2048.
		int layerMask = 1 << 11;
		Ray ray = kamera.ScreenPointToRay(vector);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, 500, layerMask))
		{
			return raycastHit.collider.gameObject;
		}
		
		

		return null;
	}

	void DisableAllFlagsForEdit()
	{
		Farbanje.isInFarbanjeMode = false;
		Stikerovanje.isInStikerovanjeMode = false;

	}

	public void StopAllAnimation()
	{
		animation.Stop("Cirkon kategorija");
		animation.Stop("jewels kategorija");
		animation.Stop("Polisher kategorija");
		animation.Stop("Sticker kategorija");
	}

	public bool isAnyAnimationPlay()
	{
		if(animation.IsPlaying("Cirkon kategorija"))
			return true;

		if(animation.IsPlaying("jewels kategorija"))
			return true;

		if(animation.IsPlaying( "Polisher kategorija"))
			return true;

		if(animation.IsPlaying( "Sticker kategorija"))
			return true;

		return false;
	}
}
