/*
 * Stores rows of a name, a model id and an upgrade value in a static int-keyed dictionary. Its
 * lookup logs and returns null for unknown keys, and it also gives copies of all keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ForgeWingEvolutionConfig
{
    public int Id; //key
    public string Name;
    public int Model;
    public int Upgrade;

    private static Dictionary<int, ForgeWingEvolutionConfig> dictionary = new Dictionary<int, ForgeWingEvolutionConfig>();

    public static ForgeWingEvolutionConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("ForgeWingEvolutionConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, ForgeWingEvolutionConfig> GetDictionary()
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
	 /// The returned array is new, but its elements are the stored row objects, so changing a field
	 /// on one changes it for every reader.
	 /// </summary>
	 public static ForgeWingEvolutionConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		ForgeWingEvolutionConfig[] _values = new ForgeWingEvolutionConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
