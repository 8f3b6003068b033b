/*
 * Keeps rows of a grade name and a float score in a static int-keyed dictionary, with key lookup
 * and copied arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GradeConfig
{
    public int Id; //key
    public string GradeName;
    public float GradeScore;

    private static Dictionary<int, GradeConfig> dictionary = new Dictionary<int, GradeConfig>();

    public static GradeConfig Get(int Id)
    {
        // Unlike the guarded lookups, this one has no catch: an absent Id throws
        // KeyNotFoundException to the caller and nothing is logged.
        return dictionary[Id];
    }

    public static Dictionary<int, GradeConfig> GetDictionary()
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

	 public static GradeConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		GradeConfig[] _values = new GradeConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
