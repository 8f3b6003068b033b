/*
 * Chest names by Id in one static table, with a null-returning lookup and helpers that copy out
 * its keys or rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per chest Id: its name.
/// </summary>
[Serializable]
public class ItemChestConfig
{
    public int Id; //key
    public string ChestName;

    private static Dictionary<int, ItemChestConfig> dictionary = new Dictionary<int, ItemChestConfig>();

    /// <summary>
    /// Unknown ids log an error and give null instead of throwing.
    /// </summary>
    public static ItemChestConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ItemChestConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ItemChestConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// Sized from the current key count so CopyTo fills the array exactly; an empty table gives an
    /// empty array.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static ItemChestConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ItemChestConfig[] _values = new ItemChestConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
