using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds rows, each a RankMax to RankMin span with win and lose reward text, in a static int-keyed
/// dictionary readable by key or as arrays.
/// </summary>
[Serializable]
public class GuildBattleRewardConfig
{
    public int Id; //key
    /// <summary>
    /// RankMax is stored before RankMin, and nothing here checks which is larger or whether the
    /// spans of different rows overlap. The reward text is kept unparsed.
    /// </summary>
    public int RankMax;
    public int RankMin;
    public string RewardWin;
    public string RewardLose;

    private static Dictionary<int, GuildBattleRewardConfig> dictionary = new Dictionary<int, GuildBattleRewardConfig>();

    public static GuildBattleRewardConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildBattleRewardConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildBattleRewardConfig> GetDictionary()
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

	 public static GuildBattleRewardConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildBattleRewardConfig[] _values = new GuildBattleRewardConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
