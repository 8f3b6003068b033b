/*
 * Keeps start activity rows keyed by Id in a static dictionary; every helper reads that one shared
 * map.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ActivityStartConfig
{
	public Int32 Id; // 类型Id
	public Int32[] ActivityList; // 活动Id
	


	private static Dictionary<int, ActivityStartConfig> dictionary = new Dictionary<int, ActivityStartConfig>();

	/// <summary>
	/// On a missing key, the caught exception is logged with the Id and null is returned.
	/// </summary>
	public static ActivityStartConfig Get(int Id)
	{
		ActivityStartConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("ActivityStartConfig not contains Id:" + Id);
		}

		return result;
	}

	public static Dictionary<int, ActivityStartConfig> GetDictionary()
	{
		return dictionary;
	}

	/// <summary>
	/// This is a snapshot of the current keys; keys added later do not appear in an array that was
	/// already returned.
	/// </summary>
	public static int[] GetKeys()
	{
		int Count = ActivityStartConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		ActivityStartConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	public static ActivityStartConfig[] GetValues()
	{
		int Count = ActivityStartConfig.dictionary.Values.Count;
		ActivityStartConfig[] Values = new ActivityStartConfig[Count];
		ActivityStartConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
