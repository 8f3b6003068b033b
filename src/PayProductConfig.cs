/*
 * Product rows keyed by Id sit in a static dictionary shared across the class. Get returns a row
 * or null, and the other methods expose or copy the table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PayProductConfig
{
	public int Id;
	public string Title;
	public int No;
	public int Price;
	public string Desc;
	public string ProductId;
	public static PayProductConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PayProductConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PayProductConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PayProductConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PayProductConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Row order in the array is the dictionary's enumeration order, which matches GetKeys but is
	/// not sorted by Id.
	/// </summary>
	public static PayProductConfig[] GetValues()
	{
		int count = PayProductConfig.dictionary.Values.Count;
		PayProductConfig[] result = new PayProductConfig[count];
		PayProductConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, PayProductConfig> dictionary = new Dictionary<int, PayProductConfig>();
}
