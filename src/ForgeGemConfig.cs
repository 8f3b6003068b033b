/*
 * Stores rows of two upgrade amounts, gem and money, in a static int-keyed dictionary, looked up
 * one at a time or copied out as arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeGemConfig
{
    public int Id; //key
    public int UpgradeNeedGem;
    public int UpgradeNeedMoney;

    private static Dictionary<int, ForgeGemConfig> dictionary = new Dictionary<int, ForgeGemConfig>();

    /// <summary>
    /// On a missing key the KeyNotFoundException is caught, an error naming the Id is logged, and
    /// null comes back.
    /// </summary>
    public static ForgeGemConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeGemConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ForgeGemConfig> GetDictionary()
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

	 public static ForgeGemConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeGemConfig[] _values = new ForgeGemConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
