/*
 * Keeps stage rows in one static table keyed by Id, read by lookup or as copied arrays; every
 * caller shares that table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per stage: its level, kills to pass, monsters, boss and suggested power.
/// </summary>
[Serializable]
public class StageConfig
{
    public int Id; //key
    public int Level;
    public int NeedKill;
    public int[] MonsterId;
    public int BossId1;
    public long SuggestPower;

    private static Dictionary<int, StageConfig> dictionary = new Dictionary<int, StageConfig>();

    /// <summary>
    /// Logs and returns null when Id is absent, so a caller reading MonsterId or SuggestPower must
    /// check first.
    /// </summary>
    public static StageConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("StageConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, StageConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// Keys come in the dictionary's enumeration order, which need not be sorted; an empty table
    /// gives an empty array.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static StageConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		StageConfig[] _values = new StageConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
