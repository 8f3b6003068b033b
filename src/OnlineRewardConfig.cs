/*
 * Rows keyed by Id, each with a time and two int arrays, live in one static dictionary that Get
 * and the bulk accessors read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class OnlineRewardConfig
{
	public int Id;
	public int Time;
	public int[] Reward;
	public int[] VipExp;
	/// <summary>
	/// Returns the stored row itself; changing its arrays changes them for every later lookup.
	/// </summary>
	public static OnlineRewardConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("OnlineRewardConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, OnlineRewardConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = OnlineRewardConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		OnlineRewardConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Pairs by index with GetKeys while the dictionary is left unchanged.
	/// </summary>
	public static OnlineRewardConfig[] GetValues()
	{
		int count = OnlineRewardConfig.dictionary.Values.Count;
		OnlineRewardConfig[] result = new OnlineRewardConfig[count];
		OnlineRewardConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, OnlineRewardConfig> dictionary = new Dictionary<int, OnlineRewardConfig>();
}
