/*
 * Skill rows keyed by Id are held in a static dictionary and served by a Get that returns null on
 * a miss, plus copies of all keys and all rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythAniSkillConfig
{
	public int Id;
	public int Attr;
	public string Name;
	public int Target;
	public string Desc;
	/// <summary>
	/// Looking up an Id that was never added writes an error log entry on each call and returns
	/// null.
	/// </summary>
	public static MythAniSkillConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythAniSkillConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MythAniSkillConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MythAniSkillConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythAniSkillConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MythAniSkillConfig[] GetValues()
	{
		int count = MythAniSkillConfig.dictionary.Values.Count;
		MythAniSkillConfig[] result = new MythAniSkillConfig[count];
		MythAniSkillConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Starts empty.
	/// </summary>
	private static Dictionary<int, MythAniSkillConfig> dictionary = new Dictionary<int, MythAniSkillConfig>();
}
