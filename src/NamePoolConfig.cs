/*
 * Keeps rows of two name strings in a static dictionary keyed by the Name1 text, read by an
 * unguarded Get and by array copies of keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class NamePoolConfig
{
	public string Name1;
	public string Name2;
	/// <summary>
	/// Unlike the Id-keyed lookups, a missing name throws KeyNotFoundException and a null name
	/// throws ArgumentNullException.
	/// </summary>
	public static NamePoolConfig Get(string Name1)
	{
		return dictionary[Name1];
	}
	public static Dictionary<string, NamePoolConfig> GetDictionary()
	{
		return dictionary;
	}
	public static string[] GetKeys()
	{
		int count = NamePoolConfig.dictionary.Keys.Count;
		string[] result = new string[count];
		NamePoolConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static NamePoolConfig[] GetValues()
	{
		int count = NamePoolConfig.dictionary.Values.Count;
		NamePoolConfig[] result = new NamePoolConfig[count];
		NamePoolConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<string, NamePoolConfig> dictionary = new Dictionary<string, NamePoolConfig>();
}
