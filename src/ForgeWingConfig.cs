/*
 * Keeps rows of an UpgradeNeed amount plus Atk, Def and Hp values in a static int-keyed
 * dictionary, with a null-on-miss lookup and copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeWingConfig
{
    public int Id; //key
    public int UpgradeNeed;
    public int Atk;
    public int Def;
    public int Hp;

    private static Dictionary<int, ForgeWingConfig> dictionary = new Dictionary<int, ForgeWingConfig>();

    public static ForgeWingConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeWingConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ForgeWingConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// Builds a fresh int array on each call, and with no entries it returns an empty array rather
    /// than null.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static ForgeWingConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeWingConfig[] _values = new ForgeWingConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
