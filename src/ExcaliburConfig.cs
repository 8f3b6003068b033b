/*
 * Holds rows with a Data array, names, an upgrade chance, cost text and model ids in a static
 * dictionary keyed by int. Rows can be read by key or as copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ExcaliburConfig
{
    public int Id; //key
    public double[] Data;
    public string DataFix;
    public string[] Name;
    public float UpgradeProb;
    public string FailDown;
    public bool CanProtect;
    public string UpgradeCost;
    public int[] Model;
    public string Transform;

    private static Dictionary<int, ExcaliburConfig> dictionary = new Dictionary<int, ExcaliburConfig>();

    public static ExcaliburConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ExcaliburConfig not contains Id:" + Id);
            return null;
        }
    }

    /// <summary>
    /// Returns the shared dictionary itself rather than a copy, so entries added or removed through
    /// it change what Get, GetKeys and GetValues later see.
    /// </summary>
    public static Dictionary<int, ExcaliburConfig> GetDictionary()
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

	 public static ExcaliburConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ExcaliburConfig[] _values = new ExcaliburConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
