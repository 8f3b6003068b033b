/*
 * Keeps rows with many fields, including an int array named Next, in a static dictionary keyed by
 * Id. It offers lookup by Id and array snapshots of the keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythAniTalentConfig
{
	public int Id;
	public string Name;
	public int[] Next;
	public int PosX;
	public int PosY;
	public int Icon;
	public int Size;
	public int SkillId;
	public string SkillParam;
	public string Power;
	public int MaxLv;
	public int ActiveLv;
	public string CostPoint;
	/// <summary>
	/// Catches any exception from the dictionary read, logs it with the Id and returns null, so a
	/// missing row does not stop the caller.
	/// </summary>
	public static MythAniTalentConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythAniTalentConfig not contains Id:" + Id);
			return null;
		}
	}
	/// <summary>
	/// Hands out the live table, so changes made through it are seen by Get.
	/// </summary>
	public static Dictionary<int, MythAniTalentConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MythAniTalentConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythAniTalentConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MythAniTalentConfig[] GetValues()
	{
		int count = MythAniTalentConfig.dictionary.Values.Count;
		MythAniTalentConfig[] result = new MythAniTalentConfig[count];
		MythAniTalentConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MythAniTalentConfig> dictionary = new Dictionary<int, MythAniTalentConfig>();
}
