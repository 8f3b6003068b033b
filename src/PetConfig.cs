/*
 * Pet rows keyed by Id, each carrying several arrays, are stored in a static dictionary. Get
 * returns a row or null, and the array methods copy the keys or rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PetConfig
{
	public int Id;
	public string Name;
	public string Desc;
	public int Item;
	public int Model;
	public int Star;
	public int Level;
	public int MaxLevel;
	public string Decompose;
	public float[] Transform;
	public int[] Attr;
	public int[] AttrAdd;
	public int[] UpgradeCost;
	public string Skill;
	public string[] SkillName;
	public int[] SkillIcon;
	/// <summary>
	/// The returned row is shared, so its arrays should be altered only if every user ought to see
	/// the change.
	/// </summary>
	public static PetConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("PetConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, PetConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PetConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PetConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PetConfig[] GetValues()
	{
		int count = PetConfig.dictionary.Values.Count;
		PetConfig[] result = new PetConfig[count];
		PetConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Shared by every caller of the class.
	/// </summary>
	private static Dictionary<int, PetConfig> dictionary = new Dictionary<int, PetConfig>();
}
