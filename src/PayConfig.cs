/*
 * Payment rows keyed by Id are kept in a static dictionary. They are read through Get, which logs
 * and returns null for an unknown Id, and through array snapshots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PayConfig
{
	public int Id;
	public string Name;
	public int Icon;
	public int Price;
	public int Diamond;
	public int FirstPayTimes;
	public int FirstPay;
	public int ExtraDiamond;
	public int VipLimit;
	public static PayConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PayConfig not contains Id:" + Id);
			return null;
		}
	}
	/// <summary>
	/// The caller receives the shared table, not a copy; edits made through it are seen by Get and
	/// by later snapshots.
	/// </summary>
	public static Dictionary<int, PayConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PayConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PayConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PayConfig[] GetValues()
	{
		int count = PayConfig.dictionary.Values.Count;
		PayConfig[] result = new PayConfig[count];
		PayConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PayConfig> dictionary = new Dictionary<int, PayConfig>();
}
