/*
 * Keeps rows with a name and gold and diamond prices in a static int-keyed dictionary, served by
 * key or as copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FindBackConfig
{
    public int Id; //key
    public string Name;
    public int GoldPrice;
    public int DiamondPrice;

    private static Dictionary<int, FindBackConfig> dictionary = new Dictionary<int, FindBackConfig>();

    public static FindBackConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("FindBackConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, FindBackConfig> GetDictionary()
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

	 /// <summary>
	 /// The array holds the same row objects as the dictionary, so edits to a row show everywhere.
	 /// Its order matches GetKeys as long as the dictionary is unchanged between the calls.
	 /// </summary>
	 public static FindBackConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		FindBackConfig[] _values = new FindBackConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
