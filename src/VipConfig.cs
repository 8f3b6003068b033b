using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per VIP level: the paid total that reaches it, its picture, slogan, gift triples, privileges and reborn ball uses.
/// </summary>
[Serializable]
public class VipConfig
{
    public int Id; //key
    public int Pay;
    public int Picture;
    public string Slogan;
    public int[] Gift;
    public int[] DetailPrivilege;
    public int[] Detail2;
    public int RebornUse;

    private static Dictionary<int, VipConfig> dictionary = new Dictionary<int, VipConfig>();

    /// <summary>
    /// A missing Id logs an error and returns null.
    /// </summary>
    public static VipConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("VipConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, VipConfig> GetDictionary()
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

	 public static VipConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		VipConfig[] _values = new VipConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
