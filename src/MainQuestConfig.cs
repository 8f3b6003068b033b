/*
 * Stores quest rows in a static dictionary keyed by Id. It offers lookup by Id, the live
 * dictionary itself, and array snapshots of its keys and values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MainQuestConfig
{
	public int Id;
	public string Name;
	public int TargetId;
	public int TargetNum;
	public int Icon;
	public string Reward;
	public int JumpTo;
	public int ShowTarget;
	public int Next;
	public bool BeforeFinger;
	public bool AfterFinger;
	/// <summary>
	/// Any exception from the lookup, in practice a missing Id, is logged with that Id and turned
	/// into null, so callers must check the result for null before reading fields.
	/// </summary>
	public static MainQuestConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MainQuestConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MainQuestConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MainQuestConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MainQuestConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MainQuestConfig[] GetValues()
	{
		int count = MainQuestConfig.dictionary.Values.Count;
		MainQuestConfig[] result = new MainQuestConfig[count];
		MainQuestConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MainQuestConfig> dictionary = new Dictionary<int, MainQuestConfig>();
}
