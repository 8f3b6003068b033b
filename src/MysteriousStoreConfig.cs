/*
 * Store rows, each with prices, limits and display data, are kept in a static dictionary keyed by
 * Id. Callers look one row up with Get or take array copies of every key or row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MysteriousStoreConfig
{
	public int Id;
	public int Type;
	public string TypeList;
	public int TypeId;
	public string Name;
	public int NameIcon;
	public int LevelLimit;
	public int SellNum;
	public int SellPrecondition;
	public float[] Transform;
	public string Contents;
	public int OriPrice;
	public int Price;
	public int Power;
	public string SkillDesc;
	public string SkillDetailDesc;
	public int VipLimitMin;
	public int VipLimitMax;
	/// <summary>
	/// For an Id with no entry, such as 5, the indexer throws, the catch logs the message ending in
	/// 5, and null comes back instead of an exception.
	/// </summary>
	public static MysteriousStoreConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MysteriousStoreConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MysteriousStoreConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MysteriousStoreConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MysteriousStoreConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Only the array is new; its elements are the same row objects held in the dictionary, so
	/// editing one changes the stored row.
	/// </summary>
	public static MysteriousStoreConfig[] GetValues()
	{
		int count = MysteriousStoreConfig.dictionary.Values.Count;
		MysteriousStoreConfig[] result = new MysteriousStoreConfig[count];
		MysteriousStoreConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MysteriousStoreConfig> dictionary = new Dictionary<int, MysteriousStoreConfig>();
}
