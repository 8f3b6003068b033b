/*
 * Maps each Id to a row of two int arrays in a static dictionary, read by a Get that throws on a
 * miss and by array copies of keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PeakArenaShopConfig
{
	public int Id;
	public int[] Item;
	public int[] Price;
	/// <summary>
	/// A missing Id is not caught and surfaces as KeyNotFoundException.
	/// </summary>
	public static PeakArenaShopConfig Get(int Id)
	{
		return dictionary[Id];
	}
	public static Dictionary<int, PeakArenaShopConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PeakArenaShopConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PeakArenaShopConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PeakArenaShopConfig[] GetValues()
	{
		int count = PeakArenaShopConfig.dictionary.Values.Count;
		PeakArenaShopConfig[] result = new PeakArenaShopConfig[count];
		PeakArenaShopConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PeakArenaShopConfig> dictionary = new Dictionary<int, PeakArenaShopConfig>();
}
