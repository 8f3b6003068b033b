/*
 * Shop rows keyed by Id, with string item and price fields, sit in a static dictionary. Get reads
 * that dictionary and returns null after a logged error when the Id is absent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PeakShopConfig
{
	public int Id;
	public string Item;
	public string Price;
	public int Inventory;
	public int Time;
	public static PeakShopConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PeakShopConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PeakShopConfig> GetDictionary()
	{
		return dictionary;
	}
	/// <summary>
	/// This is a snapshot of the current keys; keys added later need another call.
	/// </summary>
	public static int[] GetKeys()
	{
		int count = PeakShopConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PeakShopConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PeakShopConfig[] GetValues()
	{
		int count = PeakShopConfig.dictionary.Values.Count;
		PeakShopConfig[] result = new PeakShopConfig[count];
		PeakShopConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PeakShopConfig> dictionary = new Dictionary<int, PeakShopConfig>();
}
