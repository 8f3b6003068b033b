/*
 * Holds rows of seven ints keyed by Id in a static dictionary, with lookup by Id and array copies
 * of the keys and rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using Common;

[Serializable]
public class PeakArenaScoreConfig
{
	public int Id;
	public int RankMax;
	public int RankMin;
	public int PlayerHonor;
	public int PlayerGold;
	public int OpponentHonor;
	public int OpponentGold;
	/// <summary>
	/// There is no try block here: an absent Id raises KeyNotFoundException to the caller instead
	/// of logging and returning null.
	/// </summary>
	public static PeakArenaScoreConfig Get(int Id)
	{
		return dictionary[Id];
	}
	public static Dictionary<int, PeakArenaScoreConfig> GetDictionary()
	{
		return dictionary;
	}
	public static int[] GetKeys()
	{
		int count = PeakArenaScoreConfig.dictionary.Keys.Count;
		int[] result = new int[count];
		PeakArenaScoreConfig.dictionary.Keys.CopyTo(result, 0);
		return result;
	}
	public static PeakArenaScoreConfig[] GetValues()
	{
		int count = PeakArenaScoreConfig.dictionary.Values.Count;
		PeakArenaScoreConfig[] result = new PeakArenaScoreConfig[count];
		PeakArenaScoreConfig.dictionary.Values.CopyTo(result, 0);
		return result;
	}
	/// <summary>
	/// Empty until entries are added, so Get throws for every Id until then.
	/// </summary>
	private static Dictionary<int, PeakArenaScoreConfig> dictionary = new Dictionary<int, PeakArenaScoreConfig>();
}
