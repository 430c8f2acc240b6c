/*
 * Holds the sort, filter and roster choices for a player list; each setter just replaces one
 * value.
 */
using TeamManage.Equip;

namespace TeamManage
{
	public class PlayerSetInfo
	{
		public PlayerSortType sortType { get; private set; }

		public PlayerFilterType filterType { get; private set; }

		public RosterType rosterType { get; private set; }

		public PlayerSetInfo()
		{
			this.Initialize();
		}

		/// <summary>
		/// Initialize is not called here, so filterType keeps the enum's default value instead of
		/// PosAll.
		/// </summary>
		public PlayerSetInfo(PlayerSortType sortType, RosterType rosterType)
		{
			this.sortType = sortType;
			this.rosterType = rosterType;
		}

		/// <summary>
		/// Restores the defaults: highest overall first, all positions, roster A.
		/// </summary>
		public void Initialize()
		{
			this.sortType = PlayerSortType.HighOverall;
			this.filterType = PlayerFilterType.PosAll;
			this.rosterType = RosterType.RosterA;
		}

		public void SetRosterType(RosterType type)
		{
			this.rosterType = type;
		}

		public void SetSortType(PlayerSortType type)
		{
			this.sortType = type;
		}

		public void SetFilterType(PlayerFilterType type)
		{
			this.filterType = type;
		}
	}
}
