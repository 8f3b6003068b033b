using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps rows with Min and Max bounds plus Drop and DropLine values in a static dictionary keyed by
/// int, with lookup and copied arrays.
/// </summary>
[Serializable]
public class GuildBattleScoreConfig
{
    public int Id; //key
    public int Min;
    public int Max;
    public int Drop;
    public int DropLine;

    private static Dictionary<int, GuildBattleScoreConfig> dictionary = new Dictionary<int, GuildBattleScoreConfig>();

    /// <summary>
    /// Get matches the row Id only, so finding the row whose Min and Max enclose a given score
    /// means scanning GetValues or the dictionary.
    /// </summary>
    public static GuildBattleScoreConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildBattleScoreConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildBattleScoreConfig> GetDictionary()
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

	 public static GuildBattleScoreConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildBattleScoreConfig[] _values = new GuildBattleScoreConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
