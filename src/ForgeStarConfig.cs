/*
 * Keeps rows of a stone and a money amount with a float StarAttrPer in a static dictionary keyed
 * by int, read by key or as copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeStarConfig
{
    public int Id; //key
    public int StarNeedStone;
    public int StarNeedMoney;
    public float StarAttrPer;

    private static Dictionary<int, ForgeStarConfig> dictionary = new Dictionary<int, ForgeStarConfig>();

    public static ForgeStarConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeStarConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ForgeStarConfig> GetDictionary()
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

	 /// <summary>
	 /// Values come out in the same order that GetKeys returns keys, provided the dictionary does
	 /// not change between the two calls.
	 /// </summary>
	 public static ForgeStarConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeStarConfig[] _values = new ForgeStarConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
