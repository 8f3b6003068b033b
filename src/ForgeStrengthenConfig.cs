/*
 * Keeps rows of a stone and a money amount in a static int-keyed dictionary and returns them by
 * key or as freshly copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeStrengthenConfig
{
    public int Id; //key
    public int UpgradeNeedStone;
    public int UpgradeNeedMoney;

    private static Dictionary<int, ForgeStrengthenConfig> dictionary = new Dictionary<int, ForgeStrengthenConfig>();

    /// <summary>
    /// A missing Id is caught, logged with the class name and Id, and answered with null, so
    /// callers check the result before use.
    /// </summary>
    public static ForgeStrengthenConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeStrengthenConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ForgeStrengthenConfig> GetDictionary()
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

	 public static ForgeStrengthenConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeStrengthenConfig[] _values = new ForgeStrengthenConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
