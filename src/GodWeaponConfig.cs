/*
 * Holds rows in a static dictionary keyed by int, readable by key or as array snapshots. Each row
 * has a name, class, PreActivate id, model id, Attr and Transform arrays and three task pairs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GodWeaponConfig
{
    public int Id; //key
    public string Name;
    public int Class;
    public int PreActivate;
    public int Model;
    public int[] Attr;
    public float[] Transform;
    public int TaskID1;
    public int TaskNum1;
    public int TaskID2;
    public int TaskNum2;
    public int TaskID3;
    public int TaskNum3;
    public int OneKeyID;
    public int OneKeyNum;

    private static Dictionary<int, GodWeaponConfig> dictionary = new Dictionary<int, GodWeaponConfig>();

    /// <summary>
    /// Misses are logged and return null.
    /// </summary>
    public static GodWeaponConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GodWeaponConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GodWeaponConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// Key order in the array is the dictionary's enumeration order, which is not guaranteed to be
    /// sorted by Id.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static GodWeaponConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GodWeaponConfig[] _values = new GodWeaponConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
