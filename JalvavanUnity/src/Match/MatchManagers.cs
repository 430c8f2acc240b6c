using System.Collections.Generic;
using UnityEngine;

namespace Match
{
	public enum E_PLAYER_POSITION
	{
		ePP_BATTER,
		ePP_RUNNER_1B,
		ePP_RUNNER_2B,
		ePP_RUNNER_3B
	}

	public enum HITBALL_CATCH_TYPE
	{
		None,
		Ground,
		Liner,
		Fly
	}

	public enum RunnerBallJudgmentTiming
	{
		OnHit,
		OnCatch
	}

	public class GameGlobal
	{
		public PlayerManager playerMgr = new PlayerManager();
		public DefenseAIManager defenseAIMgr = new DefenseAIManager();
	}

	public class PlayerManager
	{
		public RunnerManager runnerMgr = new RunnerManager();
		public List<Player> players = new List<Player>();

		// The player of that role on the field; null when there is none.
		public Player GetPlayer(E_PLAYER_POSITION role)
		{
			return players.Find(p => p != null && p.playerRole == role && p.gameObject.activeSelf);
		}
	}

	public class DefenseAIManager
	{
		public HITBALL_CATCH_TYPE hitBallType;

		// Runners go on from a ball caught on the ground; a fly or a liner caught sends them back.
		// None judges the ball in play.
		public bool RunnerJudgment_HitBall(RunnerBallJudgmentTiming timing, HITBALL_CATCH_TYPE catchType)
		{
			if (catchType == HITBALL_CATCH_TYPE.None)
			{
				catchType = hitBallType;
			}
			return catchType == HITBALL_CATCH_TYPE.None || catchType == HITBALL_CATCH_TYPE.Ground;
		}
	}

	public class RunnerManager
	{
		public int situationType;
		public int situationDetailType;

		private static E_PLAYER_POSITION[] runners = { E_PLAYER_POSITION.ePP_RUNNER_1B, E_PLAYER_POSITION.ePP_RUNNER_2B, E_PLAYER_POSITION.ePP_RUNNER_3B };

		public void ActiveRunner(E_PLAYER_POSITION ePos, bool bActive, int nLeadLevel)
		{
			foreach (Player player in Singleton<GameGlobal>.Inst.playerMgr.players)
			{
				if (player != null && player.playerRole == ePos)
				{
					player.gameObject.SetActive(bActive);
				}
			}
		}

		public void SetBaseRun(E_PLAYER_POSITION ePos, int nTargetBase, bool bStartBack, bool bHalfway, bool bSteal)
		{
			Player runner = Singleton<GameGlobal>.Inst.playerMgr.GetPlayer(ePos);
			if (runner != null)
			{
				runner.targetBase = nTargetBase;
				runner.PlayAnimationState(bStartBack ? "ATTACKER.RUNNER.R_RUN.R_back" : bHalfway ? "ATTACKER.RUNNER.R_RUN.R_halfway" : bSteal ? "ATTACKER.RUNNER.R_RUN.R_steal" : "ATTACKER.RUNNER.R_RUN.R_run");
			}
		}

		// A ball on the ground sends the runners on, a liner holds them and a fly sends them halfway.
		public void OnHitRunnerState(bool bHit, bool bBunt, HITBALL_CATCH_TYPE catchType)
		{
			Singleton<GameGlobal>.Inst.defenseAIMgr.hitBallType = catchType;

			foreach (E_PLAYER_POSITION runner in runners)
			{
				bool hold = catchType == HITBALL_CATCH_TYPE.Liner;
				SetBaseRun(runner, (int)runner + (hold ? 0 : 1), hold, catchType == HITBALL_CATCH_TYPE.Fly, false);
			}
		}

		// A held catch sends the runners back unless the defence judges that they run.
		public void OnCatchRunnerState(bool bCatchSuccess, bool bRun)
		{
			bool back = bCatchSuccess && !bRun;

			foreach (E_PLAYER_POSITION runner in runners)
			{
				SetBaseRun(runner, (int)runner + (back ? 0 : 1), back, false, false);
			}
		}

		public void SetSituation(E_PLAYER_POSITION role, int nType, int nDetailType, bool bAuto)
		{
			situationType = nType;
			situationDetailType = nDetailType;
			Debug.Log("[RunnerManager] situation " + nType + " for " + role);
		}
	}

	public class Player : MonoBehaviour
	{
		public E_PLAYER_POSITION playerRole;
		public int targetBase;
		public string animationState = string.Empty;

		void Awake()
		{
			Singleton<GameGlobal>.Inst.playerMgr.players.Add(this);
			Reset();
		}

		public void PlayAnimationState(string state)
		{
			animationState = state;
			Debug.Log("[" + name + "] " + state + " to base " + targetBase);
		}

		public void Reset()
		{
			targetBase = (int)playerRole;
			animationState = string.Empty;
		}
	}
}
