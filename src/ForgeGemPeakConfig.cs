/*
 * Has the same shape as the gem table: rows of a gem and a money upgrade amount in a static
 * int-keyed dictionary, with lookup and copied key and row arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeGemPeakConfig
{
    public int Id; //key
    public int UpgradeNeedGem;
    public int UpgradeNeedMoney;

    private static Dictionary<int, ForgeGemPeakConfig> dictionary = new Dictionary<int, ForgeGemPeakConfig>();

    public static ForgeGemPeakConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeGemPeakConfig not contains Id:" + Id);
            return null;
        }
    }

    /// <summary>
    /// The caller gets the live dictionary, so adding or removing entries through it affects every
    /// later lookup.
    /// </summary>
    public static Dictionary<int, ForgeGemPeakConfig> GetDictionary()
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

	 public static ForgeGemPeakConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeGemPeakConfig[] _values = new ForgeGemPeakConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
