using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Maps int ids to string values in a static dictionary. Its lookup logs and returns null on a
/// miss, and its other methods copy out keys and rows.
/// </summary>
[Serializable]
public class GuildBattleParamConfig
{
    public int Id; //key
    /// <summary>
    /// Value stays a string, and any number or list inside it must be parsed by whoever reads it.
    /// </summary>
    public string Value;

    private static Dictionary<int, GuildBattleParamConfig> dictionary = new Dictionary<int, GuildBattleParamConfig>();

    public static GuildBattleParamConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildBattleParamConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildBattleParamConfig> GetDictionary()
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

	 public static GuildBattleParamConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildBattleParamConfig[] _values = new GuildBattleParamConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
