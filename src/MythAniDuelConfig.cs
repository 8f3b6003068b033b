/*
 * Rows of a description string and a value string are keyed by Id in one static dictionary and
 * read through Get and the bulk accessors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythAniDuelConfig
{
	public int Id;
	public string Desc;
	public string Value;
	/// <summary>
	/// A missing Id logs an error naming the Id and yields null; a present Id returns the stored
	/// row object itself.
	/// </summary>
	public static MythAniDuelConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythAniDuelConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MythAniDuelConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MythAniDuelConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythAniDuelConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MythAniDuelConfig[] GetValues()
	{
		int count = MythAniDuelConfig.dictionary.Values.Count;
		MythAniDuelConfig[] result = new MythAniDuelConfig[count];
		MythAniDuelConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Starts empty, so every Get misses until entries are added.
	/// </summary>
	private static Dictionary<int, MythAniDuelConfig> dictionary = new Dictionary<int, MythAniDuelConfig>();
}
