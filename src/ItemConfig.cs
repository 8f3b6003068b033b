/*
 * Keeps item rows in one static table keyed by Id, shared by every caller, and reads it by lookup
 * or as copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per item Id: its name, quality and icon.
/// </summary>
[Serializable]
public class ItemConfig
{
    public int Id; //key
    public string ItemName;
    public int Quality;
    public int Icon;

    private static Dictionary<int, ItemConfig> dictionary = new Dictionary<int, ItemConfig>();

    /// <summary>
    /// A missing Id throws inside; the catch logs it and gives null, so callers must check the
    /// result.
    /// </summary>
    public static ItemConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ItemConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ItemConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// A fresh copy, in the same order as GetValues while the table is unchanged.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static ItemConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ItemConfig[] _values = new ItemConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
