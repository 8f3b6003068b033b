/*
 * Holds activity type rows keyed by Id in one static dictionary and offers a null-on-miss lookup
 * plus array copies of its keys and values.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ActivityConfig
{
	public Int32 Id; // 类型Id
	public String TypeName; // 类型Name
	public String ListName; // 活动时间描述
	public Int32 Duration; // 持续天数



	private static Dictionary<int, ActivityConfig> dictionary = new Dictionary<int, ActivityConfig>();

	/// <summary>
	/// A miss is caught and logged, then null is returned.
	/// </summary>
	public static ActivityConfig Get(int Id)
	{
		ActivityConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("ActivityConfig not contains Id:" + Id);
		}

		return result;
	}

	public static Dictionary<int, ActivityConfig> GetDictionary()
	{
		return dictionary;
	}

	/// <summary>
	/// The array order follows dictionary enumeration, not sorted Id order.
	/// </summary>
	public static int[] GetKeys()
	{
		int Count = ActivityConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		ActivityConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	public static ActivityConfig[] GetValues()
	{
		int Count = ActivityConfig.dictionary.Values.Count;
		ActivityConfig[] Values = new ActivityConfig[Count];
		ActivityConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
