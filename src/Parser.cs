using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

/// <summary>
/// The game's data: the player's saves, the save that is open, and the shop's items by category.
/// </summary>
public class Parser {

	public static List<object> listSaveItem = new List<object>();

	public static object currentSaveItem;

	public static int ShowAd;

	private static Dictionary<string, List<object>> shopItems = new Dictionary<string, List<object>>();

	/// <summary>
	/// Reads the shop's items from the XML that ships with the game, replacing what was read before.
	/// </summary>
	public static void readXMLShopItems()
	{
		shopItems = new Dictionary<string, List<object>>();
		XmlDocument xml = new XmlDocument();
		xml.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ShopItems.xml"));
		foreach(XmlNode item in xml.SelectNodes("/shop/item"))
		{
			string category = item.Attributes["category"].Value;
			if(!shopItems.ContainsKey(category))
				shopItems[category] = new List<object>();
			shopItems[category].Add(item.InnerText);
		}
	}

	public static List<object> GetCategoryShop(string cat)
	{
		if(shopItems.ContainsKey(cat))
			return shopItems[cat];
		return new List<object>();
	}

	/// <summary>
	/// At first start the category lists come from the XML, read once.
	/// </summary>
	public static void SetFirstItemsFromDictionary()
	{
		if(shopItems.Count == 0)
			readXMLShopItems();
	}
}
