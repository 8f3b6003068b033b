/*
 * Maps each Id to a row carrying an int array, held in a static dictionary that one lookup and
 * three bulk accessors read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MysteriousMonthConfig
{
	public int Id;
	public int[] GoodsId;
	public static MysteriousMonthConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MysteriousMonthConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MysteriousMonthConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MysteriousMonthConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MysteriousMonthConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Values come out in the same order as the keys from GetKeys, so index i of both arrays refers
	/// to the same entry as long as the dictionary is unchanged between the calls.
	/// </summary>
	public static MysteriousMonthConfig[] GetValues()
	{
		int count = MysteriousMonthConfig.dictionary.Values.Count;
		MysteriousMonthConfig[] result = new MysteriousMonthConfig[count];
		MysteriousMonthConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MysteriousMonthConfig> dictionary = new Dictionary<int, MysteriousMonthConfig>();
}
