/*
 * Keeps prestige rows in one static dictionary shared by the whole program, and serves them by int
 * key or as copied arrays of keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EscortPrestigeConfig
{
    public int Id; //key
    public int Cost;
    public int Level;
    public string Attr;
    public string[] LabelList;
    public string Color;

    private static Dictionary<int, EscortPrestigeConfig> dictionary = new Dictionary<int, EscortPrestigeConfig>();

    /// <summary>
    /// The indexer throws when the key is absent, and the catch turns that into a logged error and
    /// a null result, so every caller must handle null.
    /// </summary>
    public static EscortPrestigeConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("EscortPrestigeConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, EscortPrestigeConfig> GetDictionary()
    {
        return dictionary;
    }

    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static EscortPrestigeConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		EscortPrestigeConfig[] _values = new EscortPrestigeConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
