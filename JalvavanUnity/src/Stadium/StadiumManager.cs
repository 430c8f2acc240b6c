/*
 * Holds a graphics quality setting, a path-keyed resource cache, and the stadium manager.
 * Initialize looks up devStadiumID in StadiumTBL and instantiates that row's model through the
 * cache, which needs a ResourceCacheManager to have been constructed. Day and night calls only
 * store their values.
 */
using System.Collections.Generic;
using UnityEngine;

public enum StadiumDayNightState
{
	Day,
	Night
}

public class GameSetting
{
	public enum GrapicQuality
	{
		High,
		Middle,
		Low
	}

	/// <summary>
	/// Starts at High.
	/// </summary>
	public static GrapicQuality gQuality = GrapicQuality.High;
}

namespace GAME
{
	// Keeps what it loads by path; the one made last serves the game.
	public class ResourceCacheManager
	{
		public static ResourceCacheManager Inst { get; private set; }

		private Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public ResourceCacheManager()
		{
			Inst = this;
		}

		public Object Load(string path)
		{
			Object res;
			if (!cache.TryGetValue(path, out res))
			{
				// A missing path caches null, so it is not loaded again.
				res = cache[path] = Resources.Load(path);
			}
			return res;
		}
	}

	public class StadiumManager
	{
		public int devStadiumID;

		public GameObject stadium { get; private set; }
		public StadiumDayNightState dayNightState { get; private set; }
		public float dayNight { get; private set; }

		public void Reset()
		{
			if (stadium != null)
			{
				Object.Destroy(stadium);
			}
		}

		public void Initialize(bool isDev)
		{
			StadiumData data;
			// An id with no row leaves the stadium unchanged.
			if (StadiumTBL.GetDicData().TryGetValue(devStadiumID, out data))
			{
				// The model is read from Resources/Stadium/<model>.
				stadium = Object.Instantiate(ResourceCacheManager.Inst.Load("Stadium/" + data.model) as GameObject);
				stadium.name = data.model;
				Debug.Log("[StadiumManager] " + data.model);
			}
		}

		public void SetDayNightState(StadiumDayNightState state, bool isApply)
		{
			dayNightState = state;
		}

		public void SetDayNight(float value)
		{
			dayNight = value;
		}
	}
}
