/*
 * Stores rows of numeric fields keyed by Id in a static dictionary. It offers a lookup that
 * returns null on a miss, the live dictionary, and array copies of the keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class MythAniDgnMonsterConfig
{
	public int Id;
	public int MonsterId;
	public int Level;
	public float[] Transform;
	public float AtkPer;
	public bool HasSkill;
	public int SkillTime;
	public float SkillPer;
	public bool HasBuff;
	public int BuffTime;
	public float BuffPer;
	public int Hp;
	public int Atk;
	public int Def;
	public int DexNum;
	public int AgiNum;
	public int CrtNum;
	public int CrtDefNum;
	public float CrtDmg;
	public int Lcc;
	/// <summary>
	/// The catch is broad: whatever the indexer throws is logged with the requested Id and the
	/// caller gets null, so a null result does not say what went wrong.
	/// </summary>
	public static MythAniDgnMonsterConfig Get(int Id)
	{
		try
		{
			return dictionary[Id];
		}
		catch (Exception)
		{
			Debug.LogError("MythAniDgnMonsterConfig not contains Id:" + Id);
			return null;
		}
	}
	/// <summary>
	/// Every caller shares this instance; writing to it alters lookups for everyone.
	/// </summary>
	public static Dictionary<int, MythAniDgnMonsterConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = MythAniDgnMonsterConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		MythAniDgnMonsterConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static MythAniDgnMonsterConfig[] GetValues()
	{
		int count = MythAniDgnMonsterConfig.dictionary.Values.Count;
		MythAniDgnMonsterConfig[] result = new MythAniDgnMonsterConfig[count];
		MythAniDgnMonsterConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	private static Dictionary<int, MythAniDgnMonsterConfig> dictionary = new Dictionary<int, MythAniDgnMonsterConfig>();
}
