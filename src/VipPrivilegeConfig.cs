/*
 * Keeps VIP privilege rows in one static table keyed by Id, read by lookup or as copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per VIP privilege: its text, which may hold {0} for the privilege's value.
/// </summary>
[Serializable]
public class VipPrivilegeConfig
{
    public int Id; //key
    public string Slogan;

    private static Dictionary<int, VipPrivilegeConfig> dictionary = new Dictionary<int, VipPrivilegeConfig>();

    /// <summary>
    /// A missing Id logs an error and gives null, so guard before reading Slogan.
    /// </summary>
    public static VipPrivilegeConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("VipPrivilegeConfig not contains Id:" + Id);
            return null;
        }
    }

    /// <summary>
    /// Hands out the live table, not a copy; changes made through it show in every later lookup.
    /// </summary>
    public static Dictionary<int, VipPrivilegeConfig> GetDictionary()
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
	 /// A new array each call; an empty table gives an empty array.
	 /// </summary>
	 public static VipPrivilegeConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		VipPrivilegeConfig[] _values = new VipPrivilegeConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
