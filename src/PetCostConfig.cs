/*
 * Holds Id-keyed rows of one int array in a static dictionary. It offers a Get that logs and
 * returns null on a miss, and array snapshots of the keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PetCostConfig
{
	public int Id;
	public int[] CostList;
	public static PetCostConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PetCostConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PetCostConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PetCostConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PetCostConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PetCostConfig[] GetValues()
	{
		// Values are read in step with Keys, so GetValues()[i] belongs to GetKeys()[i] if nothing
		// changed in between.
		int count = PetCostConfig.dictionary.Values.Count;
		PetCostConfig[] result = new PetCostConfig[count];
		PetCostConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PetCostConfig> dictionary = new Dictionary<int, PetCostConfig>();
}
