/*
 * Stores refresh rows in a static int-keyed dictionary, with a lookup that returns null on a miss
 * and copied arrays of keys and rows. Each row holds a float RefreshPro plus level, role, VIP and
 * equipment bounds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EscortRefreshConfig
{
    public int Id; //key
    public float RefreshPro;
    /// <summary>
    /// The Min/Max fields are kept as read, and nothing in this class checks that a Min is no
    /// greater than its Max.
    /// </summary>
    public int LevelMin;
    public int LevelMax;
    public int RoleNum;
    public int VipLevel;
    public int EqpTurn;
    public int EquipmentLevel;
    public int EquipmentQualityMin;
    public int EquipmentQualityMax;
    public int StrengthenMin;
    public int StrengthenMax;
    public int StarMin;
    public int StarMax;
    public int GemMin;
    public int GemMax;
    public int WingLevelMin;
    public int WingLevelMax;
    public int SkillLevelMin;
    public int GodWeaponNum;
    public int GodSuitNum;

    private static Dictionary<int, EscortRefreshConfig> dictionary = new Dictionary<int, EscortRefreshConfig>();

    /// <summary>
    /// The dictionary starts empty, so until entries are added any Id logs an error and returns
    /// null.
    /// </summary>
    public static EscortRefreshConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("EscortRefreshConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, EscortRefreshConfig> GetDictionary()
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

	 public static EscortRefreshConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		EscortRefreshConfig[] _values = new EscortRefreshConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
