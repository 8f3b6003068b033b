/*
 * Keeps stage drop rows in one static table keyed by Id and reads it by lookup or as copied
 * arrays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row per stage: coin, exp, equipment and item drops of its monsters and boss.
/// </summary>
[Serializable]
public class StageDropConfig
{
    public int Id; //key
    public int DropCoinMin;
    public int DropCoinMax;
    public float DropCoinProp;
    public float Exp;
    public float[] DropEquipmentQuality;
    public float[] DropItemList;
    public int BossDropCoin;
    public int BossDropDiamond;
    public int[] BossDropEquipmentList;
    public int[] BossDropItemList;

    /// <summary>
    /// Static, so all callers share one table for the life of the program.
    /// </summary>
    private static Dictionary<int, StageDropConfig> dictionary = new Dictionary<int, StageDropConfig>();

    /// <summary>
    /// An absent Id is logged and gives null rather than throwing, so check the result before
    /// reading the drop lists.
    /// </summary>
    public static StageDropConfig Get(int Id)
    {
		try
		{
            return dictionary[Id];
        }
		catch(Exception)
		{
            Debug.LogError("StageDropConfig not contains Id:" + Id);
            return null;
        }
    }

    public static Dictionary<int, StageDropConfig> GetDictionary()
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
	 /// Rows sit at the same indexes as the keys from GetKeys while the table is unchanged.
	 /// </summary>
	 public static StageDropConfig[] GetValues()
	 {
		int _count = dictionary.Values.Count;
		StageDropConfig[] _values = new StageDropConfig[_count];
		dictionary.Values.CopyTo( _values, 0 );
		return _values;
	 }
}
