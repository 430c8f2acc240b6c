using System;
using System.Collections.Generic;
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
			for (int i = 3; i + 1 < r.Length; i += 2)
			{
				stats.Add(new PlayerEquipData.AddStat { statType = (StatType)Enum.Parse(typeof(StatType), r[i]), statValue = int.Parse(r[i + 1]) });
			}
			EquipListTBL.datas[int.Parse(r[0])] = new PlayerEquipData { grade = int.Parse(r[1]), equipType = (int)Enum.Parse(typeof(EquipType), r[2]), addStat = stats.ToArray() };
		}

		foreach (string[] r in Rows("ItemCosts"))
		{
			ItemCostsTBL.mixValues[int.Parse(r[0])] = int.Parse(r[1]);
		}

		foreach (string[] r in Rows("ItemMix"))
		{
			ItemMixTBL.datas[int.Parse(r[0])] = new itemMixGuaranteed { grade = Array.ConvertAll(r[1].Split(','), f => f == "1"), money = int.Parse(r[2]), cash = int.Parse(r[3]) };
		}
	}

	public static List<string[]> Rows(string table)
	{
		List<string[]> rows = new List<string[]>();
		string[] lines = (Resources.Load("Table/" + table) as TextAsset).text.Replace("\r", string.Empty).Split('\n');

		for (int i = 1; i < lines.Length; i++)
		{
			if (0 < lines[i].Length)
			{
				rows.Add(lines[i].Split('\t'));
			}
		}
		return rows;
	}
}
