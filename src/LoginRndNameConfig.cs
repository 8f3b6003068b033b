/*
 * Holds rows of two name strings in a static dictionary keyed by the Name1 text, with Get for one
 * row and array copies of all keys or all rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class LoginRndNameConfig
{
	public string Name1;
	public string Name2;
	/// <summary>
	/// No guard here: a missing key throws KeyNotFoundException and a null key throws
	/// ArgumentNullException to the caller.
	/// </summary>
	public static LoginRndNameConfig Get(string Name1)
	{
		return dictionary[Name1];
	}
	public static Dictionary<string, LoginRndNameConfig> GetDictionary()
	{
		return dictionary;
	}
	public static string[] GetKeys()
	{
		int count = LoginRndNameConfig.dictionary.Keys.Count;
		string[] result = new string[count];
		LoginRndNameConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static LoginRndNameConfig[] GetValues()
	{
		int count = LoginRndNameConfig.dictionary.Values.Count;
		LoginRndNameConfig[] result = new LoginRndNameConfig[count];
		LoginRndNameConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<string, LoginRndNameConfig> dictionary = new Dictionary<string, LoginRndNameConfig>();
}
