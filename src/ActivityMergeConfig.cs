/*
 * Maps Ids to rows that carry two activity id arrays, ActivityList and ActivityList2, in a static
 * dictionary with the same Get, GetKeys and GetValues helpers as the other config classes.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ActivityMergeConfig
{
	public Int32 Id; // 类型Id
	public Int32[] ActivityList; // 活动Id
	public Int32[] ActivityList2; // 活动Id
	


	private static Dictionary<int, ActivityMergeConfig> dictionary = new Dictionary<int, ActivityMergeConfig>();

	/// <summary>
	/// An absent Id is logged and yields null rather than an exception.
	/// </summary>
	public static ActivityMergeConfig Get(int Id)
	{
		ActivityMergeConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("ActivityMergeConfig not contains Id:" + Id);
		}

		return result;
	}

	public static Dictionary<int, ActivityMergeConfig> GetDictionary()
	{
		return dictionary;
	}

	public static int[] GetKeys()
	{
		int Count = ActivityMergeConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		ActivityMergeConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	/// <summary>
	/// Each call allocates a new array snapshot.
	/// </summary>
	public static ActivityMergeConfig[] GetValues()
	{
		int Count = ActivityMergeConfig.dictionary.Values.Count;
		ActivityMergeConfig[] Values = new ActivityMergeConfig[Count];
		ActivityMergeConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
