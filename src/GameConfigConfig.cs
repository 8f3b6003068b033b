/*
 * Maps int ids to single int values in a static dictionary, read by key or copied out as arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameConfigConfig
{
    public int Id; //key
    public int Value;

    private static Dictionary<int, GameConfigConfig> dictionary = new Dictionary<int, GameConfigConfig>();

    /// <summary>
    /// Callers get null, not a row, when the Id is absent, so reading Value on a miss throws
    /// NullReferenceException.
    /// </summary>
    public static GameConfigConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GameConfigConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GameConfigConfig> GetDictionary()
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

	 public static GameConfigConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GameConfigConfig[] _values = new GameConfigConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
