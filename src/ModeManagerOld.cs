/*
 * Runs the category wheel as a drag-scrolled loop: CIRKONI, JEWELS, LAKOVI and STICKERS each hold
 * the "Rolovanje alatki" clip paused a quarter loop apart, and their clip times are the wheel
 * position. Update builds a force from vertical drags, replays all four by it while it decays, and
 * after release snaps the nearest one to frame 80 of 200. Tapping a category other than the
 * current one switches the static mode, snaps the wheel to it, reloads listCurrentModeItems and
 * sets the edit flags. Awake loads the shop XML and the first list, and Start lays out the wheel
 * and queues a spin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ModeManagerOld : MonoBehaviour {

	private Camera kamera;
	
	
	public bool isBackward;
	
	public int countKartice = 200;
	
	
	
	private float aspectRatio;
	public float speed = 10;
	
	private float StartY;
	private float EndY;
	private float force;
	
	private GameObject clickedOn;
	private bool isScrollMode;

	public static List<object> listCurrentModeItems;
	InterfejsAnimacije interfaceAnimacije;
	
	private float frameCount = 200;	
	
	private string karticaScrol = "Rolovanje alatki";
	
	
	private Vector3 myOldPosition;
	
	private static Dictionary<string, int> cf;
	
	public static string mode = "LAKOVI";
	
	private string lastCategory = "null";
	

	IEnumerator OpenCategory(string category)
	{
		yield break;
	}

	public void StopOpenCategory()
	{
		StopCoroutine("OpenCategory");
		
		// Resets the category marker to the same "null" string it starts with.
		lastCategory = "null";
	}
	
	/// <summary>
	/// Started from Start: one frame later force becomes -0.6, so the wheel spins backward by
	/// itself; at 2% decay per frame it stays above 0.1 for about 89 frames, and then Snap runs.
	/// </summary>
	IEnumerator ForceScroll()
	{
		yield return null;
		force -= 0.6f;
	}
	
	
	void Awake()
	{
		
		myOldPosition = transform.localPosition;
		
		kamera = GameObject.Find("Interfejs kamera").camera;
		interfaceAnimacije = GameObject.Find("Interfejs kamera").GetComponent<InterfejsAnimacije>();
		// Shop items are read before the list for the current mode is fetched from them.
		Parser.readXMLShopItems ();
		SetListCurrentModeItems (mode); 
	}
	
	void SetListCurrentModeItems(string cat)
	{
			listCurrentModeItems = Parser.GetCategoryShop (cat);
	}
	
	
	// Use this for initialization
	void Start () 
	{
		aspectRatio = Screen.height/(kamera.orthographicSize*2);
		setStartPosition();
		StartCoroutine("ForceScroll");
	}
	
	public void setStartPosition()
	{
		// Positions at normalized 0, 0.25, 0.5 and 0.75, which are frames 0, 50, 100 and 150 of
		// 200, held still by speed 0.
		transform.FindChild("CIRKONI").animation[karticaScrol].normalizedTime = 0/frameCount;
		transform.FindChild("CIRKONI").animation[karticaScrol].speed = 0;
		transform.FindChild("CIRKONI").animation.Play(karticaScrol);
		
		transform.FindChild("JEWELS").animation[karticaScrol].normalizedTime = 0.25f;
		transform.FindChild("JEWELS").animation[karticaScrol].speed = 0;
		transform.FindChild("JEWELS").animation.Play(karticaScrol);
		
		transform.FindChild("LAKOVI").animation[karticaScrol].normalizedTime = 0.5f;
		transform.FindChild("LAKOVI").animation[karticaScrol].speed = 0;
		transform.FindChild("LAKOVI").animation.Play(karticaScrol);
		
		transform.FindChild("STICKERS").animation[karticaScrol].normalizedTime = 0.75f;
		transform.FindChild("STICKERS").animation[karticaScrol].speed = 0;
		transform.FindChild("STICKERS").animation.Play(karticaScrol);
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			
			clickedOn = RaycastFunction (Input.mousePosition);
			if(clickedOn != null)
			{
				
				// Only the four category objects start as possible taps; anything else, or empty
				// space, starts a scroll.
				if(clickedOn.name == "CIRKONI" || clickedOn.name == "JEWELS" || clickedOn.name == "LAKOVI" || clickedOn.name == "STICKERS")
				{
					
					isScrollMode = false;
				}
				else
				{
					isScrollMode = true;
				}
				
				
			}
			else
			{
				
				
				isScrollMode = true;
			}
			
			
			StartY = EndY =Input.mousePosition.y;
		} 
		else if (Input.GetMouseButtonUp(0)) 
		{					
			
			GameObject clickOther = RaycastFunction(Input.mousePosition);
			
			// Tapping the category that is already the mode does nothing; taps on the others count
			// only if no drag turned them into a scroll.
			if(!isScrollMode && clickOther != null && clickOther == clickedOn && clickOther.name != mode)
			{
				
				if(clickOther.name == "CIRKONI" || clickOther.name == "JEWELS" || clickOther.name == "LAKOVI" || clickOther.name == "STICKERS")
				{
					// mode is set before SnapToMode and the list load, which both read it, and the
					// flags are cleared before one is turned back on below.
					Parser.ShowAd++;

					interfaceAnimacije.MoveCurrentModPaleta();
					mode = clickOther.name;
					SnapToMode(mode);
					SetListCurrentModeItems(mode);
					DisableAllFlagsForEdit();
					
					// CIRKONI and STICKERS turn on sticker placement, LAKOVI and PATERNS turn on
					// painting, and JEWELS turns on neither.
					switch (mode) 
					{
						case "CIRKONI":
						Stikerovanje.isInStikerovanjeMode = true;
						break;
						
					case "JEWELS":
						break;
						
					case "LAKOVI":
					case "PATERNS":
						Farbanje.isInFarbanjeMode = true;
						break;
						
						
						
					case "STICKERS":
						Stikerovanje.isInStikerovanjeMode = true;
						break;
						
					}
					
				}
			}
			
		}
		
		// A drag builds force only when the press hit something on layer 11; a press on empty
		// space leaves clickedOn null.
		if(Input.GetMouseButton(0) && clickedOn != null)
		{
			
			float parentY = kamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
			
			
			if(!isScrollMode)
			{
				
				// Travel of more than a fifth of the pressed collider's height turns a tap into a
				// scroll.
				if(Mathf.Abs(kamera.ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y - StartY, 0)).y-parentY ) > 0.2 * clickedOn.collider.bounds.size.y)
				{
					isScrollMode = true;
				}
			}
			else
			{
				EndY = Input.mousePosition.y;
				// An upward drag gives negative force; each frame adds only its own movement
				// because StartY follows EndY.
				force += (kamera.ScreenToWorldPoint(new Vector3(0, StartY - EndY, 0)).y-parentY) * Time.deltaTime * speed ;
				StartY = EndY;
				
			}
			
		}
		
		
		if(Mathf.Abs (force) > 0.00001)
		{
			
			
			if(force > 0)
			{
				isBackward = true;
			}
			else
			{
				isBackward = false;
			}
			
			// Snaps after release once the force is below 0.1; the return skips playback and decay
			// for this frame.
			if(!Input.GetMouseButton(0) && Mathf.Abs(force) < 0.1f)
			{
				Snap();
				return;
			}
			StartCoroutine(transform.FindChild("CIRKONI").animation.PlayFrame(karticaScrol,force,frameCount));
			StartCoroutine(transform.FindChild("JEWELS").animation.PlayFrame(karticaScrol,force,frameCount));
			StartCoroutine(transform.FindChild("LAKOVI").animation.PlayFrame(karticaScrol,force,frameCount));
			StartCoroutine(transform.FindChild("STICKERS").animation.PlayFrame(karticaScrol,force,frameCount));
			
			
			if(Input.GetMouseButton(0))
			{
				// Friction is 8% per frame while held and 2% after release.
				force *= 0.92f;
			}
			else
			{
				force *= 0.98f;
			}
			
		}
		else
			force = 0;
	}
	
	/// <summary>
	/// The target is 80/200 = 0.4; with CIRKONI at 0.2975 and the others a quarter loop on, CIRKONI
	/// is nearest at -0.1025, so every object moves floor(0.1025 × 200) = 20 frames.
	/// </summary>
	void Snap()
	{
		float snapTo = 80/frameCount;
		force = 0;
		float snapToFrame = transform.FindChild("CIRKONI").animation[karticaScrol].normalizedTime - snapTo;
		
		if(Mathf.Abs(snapToFrame) > Mathf.Abs(transform.FindChild("JEWELS").animation[karticaScrol].normalizedTime - snapTo))
		{
			snapToFrame = transform.FindChild("JEWELS").animation[karticaScrol].normalizedTime - snapTo;
		}
		if(Mathf.Abs(snapToFrame) > Mathf.Abs(transform.FindChild("LAKOVI").animation[karticaScrol].normalizedTime - snapTo))
		{
			snapToFrame = transform.FindChild("LAKOVI").animation[karticaScrol].normalizedTime - snapTo;
		}
		if(Mathf.Abs(snapToFrame) > Mathf.Abs(transform.FindChild("STICKERS").animation[karticaScrol].normalizedTime - snapTo))
		{
			snapToFrame = transform.FindChild("STICKERS").animation[karticaScrol].normalizedTime - snapTo;
		}
		
		
		
		snapToFrame *= -1;
		
		StartCoroutine(transform.FindChild("CIRKONI").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
		StartCoroutine(transform.FindChild("JEWELS").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
		StartCoroutine(transform.FindChild("LAKOVI").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
		StartCoroutine(transform.FindChild("STICKERS").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
	}
	
	/// <summary>
	/// Measures from the named object instead of the nearest, so a tapped category is carried to
	/// the snap point however far away it is, up to the flooring.
	/// </summary>
	void SnapToMode(string mode)
	{
		float snapTo = 80/frameCount;
		force = 0;
		float snapToFrame = transform.FindChild(mode).animation[karticaScrol].normalizedTime - snapTo;
		
		
		
		snapToFrame *= -1;
		
		StartCoroutine(transform.FindChild("CIRKONI").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
		StartCoroutine(transform.FindChild("JEWELS").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
		StartCoroutine(transform.FindChild("LAKOVI").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
		StartCoroutine(transform.FindChild("STICKERS").animation.Play(karticaScrol,Mathf.Floor(snapToFrame * frameCount),frameCount));
	}
	
	
	GameObject RaycastFunction(Vector3 vector)
	{
		
		// Layer 11 only, up to 500 units; returns null on a miss.
		int layerMask = 1 << 11;
		Ray ray = kamera.ScreenPointToRay(vector);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, 500, layerMask))
		{
			return raycastHit.collider.gameObject;
		}
		
		
		
		return null;
	}
	/// <summary>
	/// Turns off both edit flags so the caller can switch on exactly one, or none for JEWELS.
	/// </summary>
	void DisableAllFlagsForEdit()
	{
		Farbanje.isInFarbanjeMode = false;
		Stikerovanje.isInStikerovanjeMode = false;
				
	}
}
