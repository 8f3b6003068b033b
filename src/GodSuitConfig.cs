/*
 * Holds rows in a static int-keyed dictionary, with lookup and array copies. Each row has names, a
 * class, a PreActivate id, icon and model ids, Attr and Transform arrays, three task id and count
 * pairs, and a OneKey pair.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GodSuitConfig
{
    public int Id; //key
    public string Name;
    public int Class;
    public int PreActivate;
    public string LiteName;
    public int Action;
    public int SuitIcon;
    public int SuitModel;
    public int WeaponModel;
    public int[] Attr;
    public float[] Transform;
    /// <summary>
    /// The task requirements are three fixed TaskIDn/TaskNumn field pairs rather than an array, so
    /// reading them means naming each field in turn.
    /// </summary>
    public int TaskID1;
    public int TaskNum1;
    public int TaskID2;
    public int TaskNum2;
    public int TaskID3;
    public int TaskNum3;
    public int OneKeyID;
    public int OneKeyNum;

    private static Dictionary<int, GodSuitConfig> dictionary = new Dictionary<int, GodSuitConfig>();

    /// <summary>
    /// Returns null and logs an error on a miss.
    /// </summary>
    public static GodSuitConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("GodSuitConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, GodSuitConfig> GetDictionary()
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

	 public static GodSuitConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GodSuitConfig[] _values = new GodSuitConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
