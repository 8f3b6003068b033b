using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds rows tagged by a Type string, each with a RankMax to RankMin span and win and lose reward
/// text, in a static int-keyed dictionary with lookup and copied arrays.
/// </summary>
[Serializable]
public class GuildDungeonRewardConfig
{
    public int Id; //key
    /// <summary>
    /// Type is compared nowhere in this class, so selecting rows by type means filtering GetValues.
    /// </summary>
    public string Type;
    public int RankMax;
    public int RankMin;
    public string RewardWin;
    public string RewardLose;

    private static Dictionary<int, GuildDungeonRewardConfig> dictionary = new Dictionary<int, GuildDungeonRewardConfig>();

    /// <summary>
    /// A missing Id yields null after a logged error.
    /// </summary>
    public static GuildDungeonRewardConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildDungeonRewardConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildDungeonRewardConfig> GetDictionary()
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

	 public static GuildDungeonRewardConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildDungeonRewardConfig[] _values = new GuildDungeonRewardConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
