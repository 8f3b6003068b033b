/*
 * Holds achievement config rows in a static dictionary keyed by Id and offers lookups over it. Get
 * returns the row for an Id, or logs an error and returns null when the key is missing. GetKeys
 * and GetValues copy the keys or rows into new arrays in the dictionary's enumeration order.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AchievementConfig
{
	public Int32 Id; // 成就id
	public Int32 Type; // 成就类型
	public String AchivName; // 成就名称
	public String AchivDesc; // 成就描述
	public Int32 AchivIcon; // 成就图标编号
	public Int32 GotoId; // 跳转id
	public Int32 ConditionType; // 达成条件类型
	public Int32[] Condition; // 达成条件
	public Int32[] Reward1; // 大图奖励类型
	public Int32[] Reward1Num; // 大图奖励数量
	public Int32[] Reward2; // 大图奖励类型
	public Int32[] Reward2Num; // 大图奖励数量
	


	private static Dictionary<int, AchievementConfig> dictionary = new Dictionary<int, AchievementConfig>();

	public static AchievementConfig Get(int Id)
	{
		AchievementConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("AchievementConfig not contains Id:" + Id);
		}

		return result;
	}

	/// <summary>
	/// Returns the live shared dictionary, not a copy, so any change made through it is also seen
	/// by Get, GetKeys and GetValues.
	/// </summary>
	public static Dictionary<int, AchievementConfig> GetDictionary()
	{
		return dictionary;
	}

	public static int[] GetKeys()
	{
		int Count = AchievementConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		AchievementConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	public static AchievementConfig[] GetValues()
	{
		int Count = AchievementConfig.dictionary.Values.Count;
		AchievementConfig[] Values = new AchievementConfig[Count];
		AchievementConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
