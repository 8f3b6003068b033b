/*
 * Stores rows keyed by Id in a static dictionary shared across the class. Get reads one row,
 * returning null and logging when the Id is absent, and GetKeys and GetValues copy the whole
 * table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythicalAnimalConfig
{
	public int Id;
	public string Name;
	public string Desc;
	public int Item;
	public int Model;
	public string ActiveCondition;
	public int ActiveCost;
	public int MaxLevel;
	public float[] Transform;
	public int[] UpgAttr;
	public int[] UpgAttrAdd;
	public int UpgAttrAddPer;
	public int UpgCost;
	public int UpgPoint;
	public int AdaptCondition;
	public int AdaptAttr;
	public int AdaptCostSelf;
	public int AdaptCostStone;
	public int Talent;
	public int Dungeon;
	public static MythicalAnimalConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythicalAnimalConfig not contains Id:" + Id);
			return null;
		}
	}
	/// <summary>
	/// Gives out the live dictionary, so code holding it sees later additions and can change the
	/// table that Get reads.
	/// </summary>
	public static Dictionary<int, MythicalAnimalConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MythicalAnimalConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythicalAnimalConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// The new array holds references to the stored rows, not copies of them.
	/// </summary>
	public static MythicalAnimalConfig[] GetValues()
	{
		int count = MythicalAnimalConfig.dictionary.Values.Count;
		MythicalAnimalConfig[] result = new MythicalAnimalConfig[count];
		MythicalAnimalConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MythicalAnimalConfig> dictionary = new Dictionary<int, MythicalAnimalConfig>();
}
