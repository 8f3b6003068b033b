using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps rows of an Exp value and a DmgAdd value in a static dictionary keyed by int, with lookup,
/// the live dictionary, and array copies of keys and rows.
/// </summary>
[Serializable]
public class GuildBattleInspireConfig
{
    public int Id; //key
    public int Exp;
    public int DmgAdd;

    private static Dictionary<int, GuildBattleInspireConfig> dictionary = new Dictionary<int, GuildBattleInspireConfig>();

    public static GuildBattleInspireConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GuildBattleInspireConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GuildBattleInspireConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// GetKeys and GetValues each take their own snapshot, so a row added between the two calls can
    /// make the arrays differ in length.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static GuildBattleInspireConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GuildBattleInspireConfig[] _values = new GuildBattleInspireConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
