/*
 * Keeps rows keyed by Id in one static dictionary shared by the whole class; Get, GetDictionary,
 * GetKeys and GetValues all read that same table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MainQuestLeadConfig
{
	public int Id;
	public string Name;
	public string Desc;
	public int Banner;
	public string[] UnitList;
	public string[] DescList;
	public int[] IconList;
	public int[] JumpList;
	public static MainQuestLeadConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MainQuestLeadConfig not contains Id:" + Id);
			return null;
		}
	}
	/// <summary>
	/// Returns the dictionary itself, not a copy, so adding or removing entries through it changes
	/// what Get and the array methods see.
	/// </summary>
	public static Dictionary<int, MainQuestLeadConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MainQuestLeadConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MainQuestLeadConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MainQuestLeadConfig[] GetValues()
	{
		int count = MainQuestLeadConfig.dictionary.Values.Count;
		MainQuestLeadConfig[] result = new MainQuestLeadConfig[count];
		MainQuestLeadConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Starts empty; lookups find only rows that have been added to it.
	/// </summary>
	private static Dictionary<int, MainQuestLeadConfig> dictionary = new Dictionary<int, MainQuestLeadConfig>();
}
