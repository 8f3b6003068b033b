/*
 * Keeps reborn rows in one static table keyed by Id and reads it by lookup or as copied arrays;
 * all of its methods work on that one table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per reborn level: its conditions, attributes, rewards, the exp to reborn and the caps it sets.
/// </summary>
[Serializable]
public class RebornConfig
{
    public int Id; //key
    public int Lv;
    public int[] Cond;
    public int[] Data;
    public int[] Reward;
    public long Cultivate;
    public float ExpPer;
    public int StandStage;
    public float StandStagePer;
    public float[] StandStageList;
    public int TopStreng;
    public int TopStar;
    public int TopGem;
    public int TopWing;

    private static Dictionary<int, RebornConfig> dictionary = new Dictionary<int, RebornConfig>();

    /// <summary>
    /// Any failure of the lookup, above all a missing Id, is logged and gives null instead of an
    /// exception.
    /// </summary>
    public static RebornConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("RebornConfig not contains Id:" + Id);
            return null;
        }
    }

    /// <summary>
    /// Returns the table itself, not a copy, so rows added or removed through it change what Get,
    /// GetKeys and GetValues see.
    /// </summary>
    public static Dictionary<int, RebornConfig> GetDictionary()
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

	 public static RebornConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		RebornConfig[] _values = new RebornConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
