/*
 * Holds Id-keyed rows that each carry an int array, in a static dictionary that Get reads, logging
 * an error on a miss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythAniCostConfig
{
	public int Id;
	public int[] CostList;
	/// <summary>
	/// Returns null rather than throwing when the Id is absent.
	/// </summary>
	public static MythAniCostConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythAniCostConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MythAniCostConfig> GetDictionary()
	{
		return dictionary;
	}
	/// <summary>
	/// The returned array is a snapshot: keys added or removed afterwards do not appear in it.
	/// </summary>
	public static int[] GetKeys()
	{
		int count = MythAniCostConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythAniCostConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MythAniCostConfig[] GetValues()
	{
		int count = MythAniCostConfig.dictionary.Values.Count;
		MythAniCostConfig[] result = new MythAniCostConfig[count];
		MythAniCostConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MythAniCostConfig> dictionary = new Dictionary<int, MythAniCostConfig>();
}
