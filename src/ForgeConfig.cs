/*
 * Holds slot rows, each with a slot name, several int ids and three int gem arrays, in a static
 * int-keyed dictionary with lookup and array snapshots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeConfig
{
    public int Id; //key
    public string SlotName;
    public int EquipSlot;
    public int StrengthenAttr;
    public int StrengthenID;
    public int StarID;
    /// <summary>
    /// The three gem arrays are separate fields, and nothing in this class ties their lengths
    /// together, so code reading them by a shared index must check each length.
    /// </summary>
    public int[] GemID;
    public int[] GemList;
    public int[] GemAttrList;
    public int GemPeakID;
    public int GemPeak;
    public int GemPeakAttr;

    private static Dictionary<int, ForgeConfig> dictionary = new Dictionary<int, ForgeConfig>();

    public static ForgeConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ForgeConfig> GetDictionary()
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

	 public static ForgeConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeConfig[] _values = new ForgeConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
