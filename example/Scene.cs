/*
 * Builds by hand the objects that the scripts look up by name and by child name. Load wipes the
 * engine and the roots list, always adds the interface camera, and then lays out either the "game"
 * scene or the "old" one. It ends with one frame so that every script's Awake and Start have run
 * before the first command. Positions are in world units, and Box adds the clickable collider that
 * the raycast picks. Roots without a parent are kept for Program's "show".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lays out the objects that the scripts look up, as the game's scenes would hold them. World units
/// on screen: 48 pixels each, (0, 0) at pixel (160, 240) of the 320 x 480 screen.
/// </summary>
public static class Scene {

	public static readonly List<GameObject> roots = new List<GameObject>();

	public static void Load(string name)
	{
		// Reset empties the engine's object list, so objects from an earlier load can no longer be
		// found.
		Engine.Reset();
		roots.Clear();
		GameObject interfejs = Add("Interfejs kamera", null, 0, 0, -10);
		interfejs.AddComponent<Camera>();
		interfejs.AddComponent<Animation>().AddClip("Paleta", 20);
		interfejs.AddComponent<InterfejsAnimacije>();
		if(name == "old")
			LoadOld();
		else
			LoadGame(interfejs);
		// This first frame runs Awake, so LoadKartica copies its startNum, which is set while the
		// scene is laid out.
		Engine.Step();
	}

	static void LoadGame(GameObject interfejs)
	{
		interfejs.animation.AddClip("Meni ide ka load interfejs", 30);
		interfejs.AddComponent<Interfejs>();
		// Undo is a child of the interface camera, where Interfejs.HideUndoButton looks for it
		// with FindChild.
		Add("Undo", interfejs, 2.5f, -3, 0);

		GameObject mainCamera = Add("Main Camera", null, 0, 0, -10);
		mainCamera.AddComponent<Animation>().AddClip("Meni ide ka load", 30);
		mainCamera.AddComponent<AnimationSaka>();

		GameObject sound = Add("SoundManager", null, 0, 0, 0);
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundManager>();

		GameObject shop = Add("Ceo SHOP", null, 0, 0, 0);
		shop.AddComponent<AnimCeoShop>().maskaScroll = Add("Maska scroll", shop, 0, 0, 0);
		shop.GetComponent<AnimCeoShop>().maskaScroll.SetActive(false);

		GameObject cirkonInterfejs = Add("Cirkon interfejs", null, 0, 0, 0);
		cirkonInterfejs.AddComponent<Animation>().AddClip("Cirkon interfejs izlazi", 20);
		Add("Change", cirkonInterfejs, 0, 0, 0);

		GameObject kategorije = Add("Kategorije", null, 0, 0, 0);
		Animation clips = kategorije.AddComponent<Animation>();
		foreach(string clip in new[] { "Cirkon kategorija", "jewels kategorija", "Polisher kategorija", "Sticker kategorija" })
			clips.AddClip(clip, 30, "EndEvent");
		kategorije.AddComponent<ModeManager>();
		string[] labels = { "Tekst cirkoni", "Tekst nakit", "Tekst lakovi", "Tekst stikeri" };
		for(int i = 0; i < labels.Length; i++)
			Box(Add(labels[i], kategorije, -2.25f + 1.5f * i, -4, 0), 11, 1.25f, 0.75f);

		GameObject load = Add("LOAD", null, 0, 0, 0);
		load.AddComponent<LoadKarticeManager>().kamera = interfejs;
		// The back button is at pixel (40, 444), which is 160 - 2.5 × 48 and 240 + 4.25 × 48.
		Box(Add("DugmeBack0", load, -2.5f, 4.25f, 0), 0, 1, 0.75f);
		Box(Add("Textura Dugmici_11", load, 0.5f, 4.25f, 0), 0, 1, 0.75f);
		Box(Add("Textura Dugmici_12", load, 2, 4.25f, 0), 0, 1, 0.75f);
		for(int k = 0; k < 4; k++)
		{
			// The row's own box lies behind its cards: a press on it scrolls the list.
			GameObject row = Box(Add("LOAD_red_" + k, load, 0, 3 - 1.5f * k, 1), 0, 6.5f, 1.5f);
			// Each row has a 220-frame scroll clip, and the rows are spaced along it by the load
			// list's script.
			row.AddComponent<Animation>().AddClip("Load scroll", 220);
			row.AddComponent<LoadKartica>().startNum = k;
			Box(Add("KARTICA LOAD 0", row, -1.5f, 0, -1), 0, 1.75f, 1.25f).AddComponent<LoadItem>();
			Box(Add("KARTICA LOAD 1", row, 0.5f, 0, -1), 0, 1.75f, 1.25f).AddComponent<LoadItem>();
			// Delete is at x 2.25, which is pixel 268.
			Box(Add("Delete", row, 2.25f, 0, -1), 0, 1.25f, 0.75f).AddComponent<TextMesh>().text = "Delete";
		}

		Add("CMS", null, 0, 0, 0).AddComponent<ZenvirixCMS>();
	}

	static void LoadOld()
	{
		GameObject alatke = Add("Alatke", null, 0, 0, 0);
		string[] modes = { "CIRKONI", "JEWELS", "LAKOVI", "STICKERS" };
		for(int i = 0; i < modes.Length; i++)
			Box(Add(modes[i], alatke, 0, 2.25f - 1.5f * i, 0), 11, 3, 1.25f).AddComponent<Animation>().AddClip("Rolovanje alatki", 200);
		alatke.AddComponent<ModeManagerOld>();
	}

	/// <summary>
	/// The position is local to the parent. Only objects without a parent go into roots.
	/// </summary>
	static GameObject Add(string name, GameObject parent, float x, float y, float z)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.localPosition = new Vector3(x, y, z);
		if(parent == null)
			roots.Add(gameObject);
		else
			gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	static GameObject Box(GameObject gameObject, int layer, float width, float height)
	{
		gameObject.layer = layer;
		// The box is centred on the object's world position and is 0.1 deep. The object is
		// returned so the call can be chained.
		gameObject.AddComponent<Collider>().size = new Vector3(width, height, 0.1f);
		return gameObject;
	}
}
