using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stores rows with a name, description, float Prob, icon, grade, two time values and content text
/// in a static int-keyed dictionary, served by key or as copied arrays.
/// </summary>
[Serializable]
public class GuildBattleChestConfig
{
    public int Id; //key
    public string Name;
    public string Desc;
    public float Prob;
    public int Icon;
    public int Grade;
    /// <summary>
    /// OpenTime and PastTime are plain ints; this class attaches no unit to them and does not
    /// compare them.
    /// </summary>
    public int OpenTime;
    public int PastTime;
    public string Content;

    private static Dictionary<int, GuildBattleChestConfig> dictionary = new Dictionary<int, GuildBattleChestConfig>();

    /// <summary>
    /// A missing Id logs and returns null.
    /// </summary>
    public static GuildBattleChestConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildBattleChestConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildBattleChestConfig> GetDictionary()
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

	 public static GuildBattleChestConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildBattleChestConfig[] _values = new GuildBattleChestConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
