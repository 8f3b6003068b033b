/*
 * Holds rows of a name, an icon and a price, keyed by Id, in a static dictionary, with lookup by
 * Id and array copies of every key and row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PayCrystalConfig
{
	public int Id;
	public string Name;
	public int Icon;
	public int Price;
	/// <summary>
	/// When the Id is absent the error log names it, so Id 7 logs the class name followed by 7, and
	/// null is returned.
	/// </summary>
	public static PayCrystalConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PayCrystalConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PayCrystalConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PayCrystalConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PayCrystalConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PayCrystalConfig[] GetValues()
	{
		int count = PayCrystalConfig.dictionary.Values.Count;
		PayCrystalConfig[] result = new PayCrystalConfig[count];
		PayCrystalConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PayCrystalConfig> dictionary = new Dictionary<int, PayCrystalConfig>();
}
