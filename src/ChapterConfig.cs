/*
 * Chapter rows kept in a static id-keyed table shared by all callers, read through lookup and copy
 * helpers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per chapter: its first stage and map text.
/// </summary>
[Serializable]
public class ChapterConfig
{
    public int Id; //key
    public int FirstStageID;
    public string MapDesc;

    private static Dictionary<int, ChapterConfig> dictionary = new Dictionary<int, ChapterConfig>();

    public static ChapterConfig Get(int Id)
    {
		// A missing id is logged and returns null, so callers must check the result.
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ChapterConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ChapterConfig> GetDictionary()
    {
        // Returns the live table, so changes made through it affect every lookup.
        return dictionary;
    }

    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		// Keys come out in the dictionary's order, not sorted.
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static ChapterConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ChapterConfig[] _values = new ChapterConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
