/*
 * Info texts in a static table keyed by Id, with lookup and array-copy helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per info text.
/// </summary>
[Serializable]
public class InfoConfig
{
    public int Id; //key
    public string Text;

    private static Dictionary<int, InfoConfig> dictionary = new Dictionary<int, InfoConfig>();

    public static InfoConfig Get(int Id)
    {
		try
		{
            // The indexer throws KeyNotFoundException on an unknown id; it is caught, logged and
            // turned into null.
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("InfoConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, InfoConfig> GetDictionary()
    {
        // The same dictionary object, not a copy.
        return dictionary;
    }

    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static InfoConfig[] GetValues()
	 {
		// A fresh array on each call, so reordering or replacing its entries leaves the table
		// unchanged.
		int _count = dictionary.Values.Count;
		InfoConfig[] _values = new InfoConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
