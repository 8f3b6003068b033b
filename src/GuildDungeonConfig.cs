using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Describes rows with an open level and fund cost, map and boss ids, timing, skill and buff
/// factors, boss combat stats and reward data. All rows are kept in a static int-keyed dictionary
/// with a null-on-miss lookup and copied arrays.
/// </summary>
[Serializable]
public class GuildDungeonConfig
{
    public int Id; //key
    public string Name;
    public int OpenLevel;
    public int ConsumeFund;
    public int BossIcon;
    public int Map;
    public int BossId;
    public int Time;
    public int BossSkill;
    public int SkillTime;
    public float AtkPer;
    public float SkillPer;
    public int BuffTime;
    public float BuffPer;
    public int RageTime;
    public int BossLevel;
    /// <summary>
    /// Hp is a long while the other stats are int, so it can exceed int.MaxValue (2,147,483,647),
    /// and code copying it into an int can overflow.
    /// </summary>
    public long Hp;
    public int Atk;
    public int Def;
    public int DexNum;
    public int AgiNum;
    public int CrtNum;
    public int CrtDefNum;
    public float CrtDmg;
    public int Lcc;
    public string JoinReward;
    public string WinReward;
    public int[] GuildReward;

    private static Dictionary<int, GuildDungeonConfig> dictionary = new Dictionary<int, GuildDungeonConfig>();

    /// <summary>
    /// On a miss, an error naming the Id is logged and null is returned.
    /// </summary>
    public static GuildDungeonConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildDungeonConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildDungeonConfig> GetDictionary()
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

	 public static GuildDungeonConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildDungeonConfig[] _values = new GuildDungeonConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
