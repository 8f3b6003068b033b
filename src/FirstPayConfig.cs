/*
 * Holds rows with a name, price, icon, diamond amount and description in a static dictionary keyed
 * by int, with a null-on-miss lookup and array copies of keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class FirstPayConfig
{
    public int Id; //key
    public string Name;
    public int Price;
    public int Icon;
    public int Diamond;
    public string Desc;

    private static Dictionary<int, FirstPayConfig> dictionary = new Dictionary<int, FirstPayConfig>();

    /// <summary>
    /// A missing key does not throw here: the Id is logged through Debug.LogError and null is
    /// returned.
    /// </summary>
    public static FirstPayConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("FirstPayConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, FirstPayConfig> GetDictionary()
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

	 public static FirstPayConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		FirstPayConfig[] _values = new FirstPayConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
