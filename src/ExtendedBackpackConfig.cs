/*
 * Maps a Time key to a Price in a static dictionary. Its lookup logs and returns null on a miss,
 * and its other methods copy out all keys or rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ExtendedBackpackConfig
{
    public int Time; //key
    public int Price;

    private static Dictionary<int, ExtendedBackpackConfig> dictionary = new Dictionary<int, ExtendedBackpackConfig>();

    /// <summary>
    /// The argument is matched against the dictionary's keys, which for this table are Time values.
    /// </summary>
    public static ExtendedBackpackConfig Get(int Time)
    {
		try
		{
            return dictionary[Time];
        }
		catch(Exception)
		{
            Debug.LogError("ExtendedBackpackConfig not contains Id:" + Time);
            return null;
        }
    }

    public static Dictionary<int, ExtendedBackpackConfig> GetDictionary()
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

	 public static ExtendedBackpackConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ExtendedBackpackConfig[] _values = new ExtendedBackpackConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
