/*
 * Keeps achievement requirement rows in a static dictionary keyed by Id, with a lookup and copy
 * helpers over that one shared map.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class AchivRequireConfig
{
	public Int32 Id; // 成就要素Id
	public String Name; // 成就名称
	public Int32 CountType; // 成就值类型
	public String AchivDesc; // 成就描述
	public Int32 JumpTo; // 跳转id



	private static Dictionary<int, AchivRequireConfig> dictionary = new Dictionary<int, AchivRequireConfig>();

	/// <summary>
	/// Looks the Id up by key. A missing Id is caught, logged with the Id, and gives null, so
	/// callers must check the result before using it.
	/// </summary>
	public static AchivRequireConfig Get(int Id)
	{
		AchivRequireConfig result = null;
		try
		{
			result = dictionary[Id];
		}
		catch (Exception)
		{
			UnityEngine.Debug.LogError("AchivRequireConfig not contains Id:" + Id);
		}

		return result;
	}

	public static Dictionary<int, AchivRequireConfig> GetDictionary()
	{
		return dictionary;
	}

	/// <summary>
	/// Copies the keys into a fresh array; an empty dictionary gives a zero-length array.
	/// </summary>
	public static int[] GetKeys()
	{
		int Count = AchivRequireConfig.dictionary.Keys.Count;
		int[] Keys = new int[Count];
		AchivRequireConfig.dictionary.Keys.CopyTo(Keys, 0);
		return Keys;
	}

	public static AchivRequireConfig[] GetValues()
	{
		int Count = AchivRequireConfig.dictionary.Values.Count;
		AchivRequireConfig[] Values = new AchivRequireConfig[Count];
		AchivRequireConfig.dictionary.Values.CopyTo(Values, 0);
		return Values;
	}
}
