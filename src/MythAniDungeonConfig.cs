/*
 * Dungeon rows keyed by Id sit in a static dictionary. Get returns one row, or null with a logged
 * error, and GetKeys and GetValues copy the table into arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythAniDungeonConfig
{
	public int Id;
	public int MapID;
	public string MapName;
	public int Adapt;
	public string MonsterList;
	public int Time;
	public int HpPer;
	public int AtkPer;
	public int DefPer;
	public string ShowDrop;
	public string FirstDrop;
	public int Exp;
	public string DropList;
	public int[] DropSplit;
	public static MythAniDungeonConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythAniDungeonConfig not contains Id:" + Id);
			return null;
		}
	}
	public static Dictionary<int, MythAniDungeonConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MythAniDungeonConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythAniDungeonConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Element order follows the dictionary's own enumeration, not Id order, so sort the result if
	/// order matters.
	/// </summary>
	public static MythAniDungeonConfig[] GetValues()
	{
		int count = MythAniDungeonConfig.dictionary.Values.Count;
		MythAniDungeonConfig[] result = new MythAniDungeonConfig[count];
		MythAniDungeonConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Shared by every caller; only what is added here can be found by Get.
	/// </summary>
	private static Dictionary<int, MythAniDungeonConfig> dictionary = new Dictionary<int, MythAniDungeonConfig>();
}
