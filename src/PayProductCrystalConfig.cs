/*
 * Keeps product rows keyed by Id in a static dictionary. It offers a lookup that returns null on a
 * miss, the live dictionary, and arrays copied from its keys and values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PayProductCrystalConfig
{
	public int Id;
	public int No;
	public int Price;
	public string Title;
	public string Desc;
	public string ProductId;
	/// <summary>
	/// Swallows the exception from a missing Id after logging it, so a caller that only watches for
	/// exceptions will not notice the miss.
	/// </summary>
	public static PayProductCrystalConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PayProductCrystalConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PayProductCrystalConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		// Reads the count first so the array exactly fits the keys.
		int count = PayProductCrystalConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PayProductCrystalConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PayProductCrystalConfig[] GetValues()
	{
		int count = PayProductCrystalConfig.dictionary.Values.Count;
		PayProductCrystalConfig[] result = new PayProductCrystalConfig[count];
		PayProductCrystalConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PayProductCrystalConfig> dictionary = new Dictionary<int, PayProductCrystalConfig>();
}
