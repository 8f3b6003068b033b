/*
 * Keeps rows of Lv, Icon and Num values in one static dictionary keyed by int, exposed through key
 * lookup, the live dictionary, and copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FundConfig
{
    public int Id; //key
    public int Lv;
    public int Icon;
    public int Num;

    private static Dictionary<int, FundConfig> dictionary = new Dictionary<int, FundConfig>();

    /// <summary>
    /// An unknown Id, including any Id asked for before entries exist, logs an error and returns
    /// null.
    /// </summary>
    public static FundConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("FundConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, FundConfig> GetDictionary()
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

	 public static FundConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		FundConfig[] _values = new FundConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
