/*
 * Exchange rows keyed by Id, each with int arrays and a discount int, are kept in a static
 * dictionary read by Get and the bulk accessors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PetExchangeConfig
{
	public int Id;
	public int[] Goods;
	public int Discount;
	public int[] Price;
	/// <summary>
	/// Catches whatever the read throws, logs the Id and returns null, so callers must test the
	/// result before using its fields.
	/// </summary>
	public static PetExchangeConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PetExchangeConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PetExchangeConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PetExchangeConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PetExchangeConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PetExchangeConfig[] GetValues()
	{
		int count = PetExchangeConfig.dictionary.Values.Count;
		PetExchangeConfig[] result = new PetExchangeConfig[count];
		PetExchangeConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PetExchangeConfig> dictionary = new Dictionary<int, PetExchangeConfig>();
}
