/*
 * Loads the game's lookup tables from text resources into static dictionaries: UI strings, items,
 * equipment stats, per-grade mix values, mix results, stadiums and camera presets. Initialize must
 * run before the Manage.Utility getters or the EquipListTBL, ItemCostsTBL, ItemMixTBL, StadiumTBL
 * and CameraDataTBL getters are used, because those only read what it stores. Each table is read
 * through Rows, and column 0 of every row is the dictionary key. If two rows share a key, the
 * later row replaces the earlier one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The tables: Resources/Table/<Name>.txt, tab-separated, a header line, one row a line.
public class AppData
{
	public static void Initialize()
	{
		foreach (string[] r in Rows("String"))
		{
			Manage.Utility.strings[int.Parse(r[0])] = r[1];
		}

		foreach (string[] r in Rows("Item"))
		{
			Manage.Utility.items[int.Parse(r[0])] = new ItemTBLData { itemID = int.Parse(r[0]), name = r[1], icon = r[2], effValue = int.Parse(r[3]) };
		}

		foreach (string[] r in Rows("EquipList"))
		{
			List<PlayerEquipData.AddStat> stats = new List<PlayerEquipData.AddStat>();
			// Columns from 3 on hold stat name and value pairs, and a row ends with its last
			// complete pair. For example, columns 3 to 6 give two stats, and a lone column 7 is
			// ignored. An unknown stat name makes Enum.Parse throw.
			for (int i = 3; i + 1 < r.Length; i += 2)
			{
				stats.Add(new PlayerEquipData.AddStat { statType = (StatType)Enum.Parse(typeof(StatType), r[i]), statValue = int.Parse(r[i + 1]) });
			}
			// equipType is stored as the int value of the EquipType name in column 2.
			EquipListTBL.datas[int.Parse(r[0])] = new PlayerEquipData { grade = int.Parse(r[1]), equipType = (int)Enum.Parse(typeof(EquipType), r[2]), addStat = stats.ToArray() };
		}

		foreach (string[] r in Rows("ItemCosts"))
		{
			ItemCostsTBL.mixValues[int.Parse(r[0])] = int.Parse(r[1]);
		}

		foreach (string[] r in Rows("ItemMix"))
		{
			// Column 1 is a comma list in which each "1" marks a reachable grade and any other
			// text is false. The key is a summed mix value, not an item id.
			ItemMixTBL.datas[int.Parse(r[0])] = new itemMixGuaranteed { grade = Array.ConvertAll(r[1].Split(','), f => f == "1"), money = int.Parse(r[2]), cash = int.Parse(r[3]) };
		}

		foreach (string[] r in Rows("Stadium"))
		{
			StadiumTBL.datas[int.Parse(r[0])] = new StadiumData { uID = int.Parse(r[0]), name = r[1], regionName = r[2], model = r[3], isUsed = r[4] == "1" };
		}

		foreach (string[] r in Rows("CameraData"))
		{
			// Column 3 needs at least nine numbers: position x, y, z, then rotation x, y, z, then
			// fov, near and far. Parsing with the invariant culture reads '.' as the decimal point
			// on any device locale.
			float[] v = Array.ConvertAll(r[3].Split(','), f => float.Parse(f, CultureInfo.InvariantCulture));
			// The animation clip column is optional, and the clip is empty when a row has only
			// four columns.
			CameraDataTBL.datas[int.Parse(r[0])] = new CameraData { type = (CameraType)Enum.Parse(typeof(CameraType), r[1]), level = (CameraLevel)Enum.Parse(typeof(CameraLevel), r[2]), position = new Vector3(v[0], v[1], v[2]), rotation = new Vector3(v[3], v[4], v[5]), fov = v[6], near = v[7], far = v[8], animationClip = (r.Length > 4) ? r[4] : string.Empty };
		}
	}

	public static List<string[]> Rows(string table)
	{
		List<string[]> rows = new List<string[]>();
		// A missing table resource leaves the cast null and throws NullReferenceException.
		// Stripping '\r' lets files with Windows line endings split cleanly on '\n'.
		string[] lines = (Resources.Load("Table/" + table) as TextAsset).text.Replace("\r", string.Empty).Split('\n');

		// Starts at 1 to skip the header line.
		for (int i = 1; i < lines.Length; i++)
		{
			// Blank lines, such as a trailing newline, produce no row.
			if (0 < lines[i].Length)
			{
				rows.Add(lines[i].Split('\t'));
			}
		}
		return rows;
	}
}
