/*
 * Holds rows of four ints keyed by Id in a static dictionary. Its lookup logs an error and returns
 * null on a miss, and other methods return array copies of the keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class OfflineExpConfig
{
	public int Id;
	public int Upper;
	public int Floor;
	public int RobotRate;
	public static OfflineExpConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("OfflineExpConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, OfflineExpConfig> GetDictionary()
	{
		return dictionary;
	}
	/// <summary>
	/// Calling it on an empty dictionary returns an empty array, not null.
	/// </summary>
	public static int[] GetKeys()
	{
		int count = OfflineExpConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		OfflineExpConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static OfflineExpConfig[] GetValues()
	{
		int count = OfflineExpConfig.dictionary.Values.Count;
		OfflineExpConfig[] result = new OfflineExpConfig[count];
		OfflineExpConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, OfflineExpConfig> dictionary = new Dictionary<int, OfflineExpConfig>();
}
