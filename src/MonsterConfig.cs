/*
 * Monster rows live in a static dictionary keyed by Id; Get turns a miss into a logged error and
 * null, and the array methods take snapshots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MonsterConfig
{
	public int Id;
	public string MonsterName;
	public string MonsterTitle;
	public string MonsterDesc;
	public int MonsterSrc;
	public float ModelScale;
	public int HeadIcon;
	public float[] Translate;
	public static MonsterConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MonsterConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MonsterConfig> GetDictionary()
	{
		return dictionary;
	}
	/// <summary>
	/// Copies into a fresh array sized to the current count, so an empty dictionary gives a
	/// zero-length array and later changes to the dictionary do not affect the result.
	/// </summary>
	public static int[] GetKeys()
	{
		int count = MonsterConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MonsterConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MonsterConfig[] GetValues()
	{
		int count = MonsterConfig.dictionary.Values.Count;
		MonsterConfig[] result = new MonsterConfig[count];
		MonsterConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MonsterConfig> dictionary = new Dictionary<int, MonsterConfig>();
}
