/*
 * Stores activity board rows in a static dictionary keyed by Id; Get, GetDictionary, GetKeys and
 * GetValues all read this same map.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ActivityBoardConfig
{
	public Int32 Id; // 活动Id
	public String Name; // 类型Name
	public String TimeDesc; // 活动时间描述
	public Int32 Banner; // 活动Banner
	/// <summary>
	/// OpenTime and EndTime are kept as strings; nothing in this class parses them.
	/// </summary>
	public String OpenTime; // 开启时间
	public String EndTime; // 结束时间
	public Int32 JumpTo; // 跳转



	private static Dictionary<int, ActivityBoardConfig> dictionary = new Dictionary<int, ActivityBoardConfig>();

	/// <summary>
	/// A missing Id logs an error and returns null instead of throwing.
	/// </summary>
	public static ActivityBoardConfig Get(int Id)
	{
		ActivityBoardConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("ActivityBoardConfig not contains Id:" + Id);
		}

		return result;
	}

	public static Dictionary<int, ActivityBoardConfig> GetDictionary()
	{
		return dictionary;
	}

	public static int[] GetKeys()
	{
		int Count = ActivityBoardConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		ActivityBoardConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	/// <summary>
	/// Returns a new array on each call, so sorting or editing it leaves the dictionary unchanged.
	/// </summary>
	public static ActivityBoardConfig[] GetValues()
	{
		int Count = ActivityBoardConfig.dictionary.Values.Count;
		ActivityBoardConfig[] Values = new ActivityBoardConfig[Count];
		ActivityBoardConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
