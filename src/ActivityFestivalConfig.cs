/*
 * Maps festival Ids to rows whose ActivityList holds activity ids, using a static dictionary with
 * lookup and copy helpers.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ActivityFestivalConfig
{
	public Int32 Id; // 类型Id
	public Int32[] ActivityList; // 活动Id
	


	private static Dictionary<int, ActivityFestivalConfig> dictionary = new Dictionary<int, ActivityFestivalConfig>();

	/// <summary>
	/// Returns null after logging when the Id is absent, so a caller reading ActivityList from the
	/// result must handle null first.
	/// </summary>
	public static ActivityFestivalConfig Get(int Id)
	{
		ActivityFestivalConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("ActivityFestivalConfig not contains Id:" + Id);
		}

		return result;
	}

	/// <summary>
	/// Hands out the shared map itself.
	/// </summary>
	public static Dictionary<int, ActivityFestivalConfig> GetDictionary()
	{
		return dictionary;
	}

	public static int[] GetKeys()
	{
		int Count = ActivityFestivalConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		ActivityFestivalConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	public static ActivityFestivalConfig[] GetValues()
	{
		int Count = ActivityFestivalConfig.dictionary.Values.Count;
		ActivityFestivalConfig[] Values = new ActivityFestivalConfig[Count];
		ActivityFestivalConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
