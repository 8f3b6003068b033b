/*
 * Holds rows that name a task id, a TaskNum count and ShowTarget and JumpTo values in a static
 * int-keyed dictionary, with lookup and array snapshots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ExcaliburQuestConfig
{
    public int Id; //key
    public string TaskName;
    public int TaskId;
    public int TaskNum;
    public int ShowTarget;
    public int JumpTo;

    private static Dictionary<int, ExcaliburQuestConfig> dictionary = new Dictionary<int, ExcaliburQuestConfig>();

    public static ExcaliburQuestConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ExcaliburQuestConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ExcaliburQuestConfig> GetDictionary()
    {
        return dictionary;
    }

    /// <summary>
    /// Sizes a new array from Count and copies the keys into it. An empty dictionary yields a
    /// zero-length array, and changing the returned array leaves the dictionary untouched.
    /// </summary>
    public static int[] GetKeys()
	{
		int _count = dictionary.Keys.Count;
		int[] _keys = new int[_count];
		dictionary.Keys.CopyTo( _keys, 0 );
		return _keys;
	 }

	 public static ExcaliburQuestConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ExcaliburQuestConfig[] _values = new ExcaliburQuestConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
