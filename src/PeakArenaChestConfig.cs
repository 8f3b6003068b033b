/*
 * Rows keyed by Id, each with a count and an int array, are stored in one static dictionary and
 * read through Get and the array accessors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PeakArenaChestConfig
{
	public int Id;
	public int KillNum;
	public int[] ItemList;
	public static PeakArenaChestConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PeakArenaChestConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PeakArenaChestConfig> GetDictionary()
	{
		return dictionary;
	}
	/// <summary>
	/// Builds a new array on each call, so callers may modify or sort it without touching the
	/// dictionary.
	/// </summary>
	public static int[] GetKeys()
	{
		int count = PeakArenaChestConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PeakArenaChestConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PeakArenaChestConfig[] GetValues()
	{
		int count = PeakArenaChestConfig.dictionary.Values.Count;
		PeakArenaChestConfig[] result = new PeakArenaChestConfig[count];
		PeakArenaChestConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Starts empty and is shared by all users of the class.
	/// </summary>
	private static Dictionary<int, PeakArenaChestConfig> dictionary = new Dictionary<int, PeakArenaChestConfig>();
}
