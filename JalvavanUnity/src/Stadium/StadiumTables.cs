/*
 * Row types for stadiums and camera presets. ICameraData lets a single row, or a set of rows of
 * one type, be read the same way. GatherFromTBL collects every row that matches a camera type and
 * level.
 */
using System.Collections.Generic;
using UnityEngine;

public enum CameraType
{
	None,
	Batter,
	Pitcher,
	Catcher,
	Infield,
	Outfield,
	AutoReplay1,
	AutoReplay2,
	AutoReplay3,
	AutoPlayCamera_End,
	Max
}

public enum AutoReplayType
{
	Replay1,
	Replay2,
	Replay3,
	Max
}

public enum CameraLevel
{
	_01,
	_02
}

public class StadiumData
{
	public int uID;
	public string name;
	public string regionName;
	public string model;
	public bool isUsed;
}

public class StadiumTBL
{
	public static Dictionary<int, StadiumData> datas = new Dictionary<int, StadiumData>();

	public static Dictionary<int, StadiumData> GetDicData()
	{
		return datas;
	}
}

public interface ICameraData
{
	CameraData getData { get; }
}

public class CameraData : ICameraData
{
	public CameraType type;
	public CameraLevel level;
	public Vector3 position;
	public Vector3 rotation;
	public float fov;
	public float near;
	public float far;
	public string animationClip;

	public CameraData getData
	{
		// A single row returns itself.
		get { return this; }
	}
}

// Several rows of one type: each use takes one of them.
public class CameraDataEx : ICameraData
{
	private static System.Random random = new System.Random();

	private List<CameraData> datas;

	public CameraDataEx(List<CameraData> list)
	{
		// Copies the list so a later GatherFromTBL, which clears the list it is given, does not
		// empty this set.
		datas = new List<CameraData>(list);
	}

	public CameraData getData
	{
		// Each read is uniformly random. An empty set throws ArgumentOutOfRangeException.
		get { return datas[random.Next(datas.Count)]; }
	}
}

public class CameraDataTBL
{
	public static Dictionary<int, CameraData> datas = new Dictionary<int, CameraData>();

	public static bool GatherFromTBL(CameraType type, CameraLevel level, List<CameraData> list)
	{
		// Cleared first, so the caller can reuse one list.
		list.Clear();

		foreach (CameraData data in datas.Values)
		{
			if (data.type == type && data.level == level)
			{
				list.Add(data);
			}
		}
		// True when at least one row matched.
		return 0 < list.Count;
	}
}
