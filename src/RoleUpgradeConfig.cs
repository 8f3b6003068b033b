/*
 * Keeps role level rows, each an Id and a long Exp, in one static table keyed by Id, read by
 * lookup or as copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per role level: the exp to the next level.
/// </summary>
[Serializable]
public class RoleUpgradeConfig
{
    public int Id; //key
    public long Exp;

    private static Dictionary<int, RoleUpgradeConfig> dictionary = new Dictionary<int, RoleUpgradeConfig>();

    /// <summary>
    /// A missing Id gives null after a logged error, so callers must check before reading Exp.
    /// </summary>
    public static RoleUpgradeConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("RoleUpgradeConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, RoleUpgradeConfig> GetDictionary()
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
	 /// Copies the rows into a new array, so reordering it leaves the table alone.
	 /// </summary>
	 public static RoleUpgradeConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		RoleUpgradeConfig[] _values = new RoleUpgradeConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
