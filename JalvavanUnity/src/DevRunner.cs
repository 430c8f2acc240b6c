/*
 * Serves as a developer panel for testing base runners. Its hidden flags hold the chosen test
 * options, and each public method reads those flags and forwards them to the runner manager
 * reached through Singleton<GameGlobal>.Inst.playerMgr.runnerMgr. ActiveRunner picks the flag that
 * matches the base. SetDefCatch first starts the steal-ready animation on each runner that exists,
 * then reports the hit state. SetCatchSuccess pairs bCatchSuccess with a judgment from
 * defenseAIMgr.
 */
using UnityEngine;
using Match;

public class DevRunner : MonoBehaviour 
{
	[HideInInspector]
	public bool bSteal1to2 = false;
	[HideInInspector]
	public bool bSteal2to3 = false;
	[HideInInspector]
	public bool bSteal3toH = false;
	[HideInInspector]
	public bool bStealAll = false;
	[HideInInspector]
	public bool bRunBack2to1 = false;
	[HideInInspector]
	public bool bRunBack3to2 = false;
	[HideInInspector]
	public bool bRunBackHto3 = false;
	[HideInInspector]
	public bool bRunBackALL = false;
	[HideInInspector]
	public bool bHalfway1B = false;
	[HideInInspector]
	public bool bHalfway2B = false;
	[HideInInspector]
	public bool bHalfway3B = false;
	[HideInInspector]
	public bool bHalfwayALL = false;
	[HideInInspector]
	public bool bActive1B = false;
	[HideInInspector]
	public bool bActive2B = false;
	[HideInInspector]
	public bool bActive3B = false;
	[HideInInspector]
	public bool showUI = false;
	[HideInInspector]
	public HITBALL_CATCH_TYPE m_defResult = HITBALL_CATCH_TYPE.None;
	[HideInInspector]
	public bool bCatchSuccess = false;
	[HideInInspector]
	public int nBaseNum = 0;
	[HideInInspector]
	public bool bSafe = false;
	[HideInInspector]
	public int m_nLeadLevel = 0;

	/// <summary>
	/// Clears the steal, steal-all, run-back and halfway flags. It leaves bRunBackALL, bHalfwayALL,
	/// the active flags, the catch settings, nBaseNum, bSafe and m_nLeadLevel as they are.
	/// </summary>
	public void Reset()
	{
		bSteal1to2 = false;
		bSteal2to3 = false;
		bSteal3toH = false;

		bStealAll = false;

		bRunBack2to1 = false;
		bRunBack3to2 = false;
		bRunBackHto3 = false;

		bHalfway1B = false;
		bHalfway2B = false;
		bHalfway3B = false;
	}

	void Update()
	{
	}

	public void SetSteal(int nBase)
	{
	}

	public void SetHalfway(int nBase)
	{
		bool bHalfway = false;

		if (nBase == 1)
		{
			bHalfway = bHalfway1B;
		}

		if (nBase == 2)
		{
			bHalfway = bHalfway2B;
		}

		if (nBase == 3)
		{
			bHalfway = bHalfway3B;
		}
	}

	public void SetLeadLevel(bool bIncrease)
	{
	}

	public void SetBaseRun(E_PLAYER_POSITION eType, int nTargetBase, bool bStartBack = false)
	{
		// Passes the caller's arguments through unchanged, and passes false for the runner
		// manager's last two parameters.
		Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.SetBaseRun(eType, nTargetBase, bStartBack, false, false);
	}

	public void ActiveRunner(E_PLAYER_POSITION ePosition)
	{
		bool bActive = false;

		// Only the three runner positions have a flag. For any other position bActive stays false,
		// so the call passes false.
		switch (ePosition)
		{
			case E_PLAYER_POSITION.ePP_RUNNER_1B: bActive = bActive1B; break;
			case E_PLAYER_POSITION.ePP_RUNNER_2B: bActive = bActive2B; break;
			case E_PLAYER_POSITION.ePP_RUNNER_3B: bActive = bActive3B; break;
		}

		Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.ActiveRunner(ePosition, bActive, 0);
	}

	public void SetDefCatch()
	{
		// The same steal-ready state is started for the 1B, 2B and 3B runner slots. A slot is
		// skipped when GetPlayer returns null for it.
		Match.Player player = Singleton<GameGlobal>.Inst.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_1B);
		if (player != null)
		{
			player.PlayAnimationState("ATTACKER.RUNNER.R_LEAD.R_steal_ready");
		}

		player = Singleton<GameGlobal>.Inst.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_2B);
		if (player != null)
		{
			player.PlayAnimationState("ATTACKER.RUNNER.R_LEAD.R_steal_ready");
		}

		player = Singleton<GameGlobal>.Inst.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_RUNNER_3B);
		if (player != null)
		{
			player.PlayAnimationState("ATTACKER.RUNNER.R_LEAD.R_steal_ready");
		}

		// This runs only after the animations have been started. It passes true, false and the
		// m_defResult field.
		Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.OnHitRunnerState(true, false, m_defResult);
	}

	public void SetCatchSuccess()
	{
		// The judgment is taken at OnCatch timing with catch type None, so m_defResult plays no
		// part here.
		Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.OnCatchRunnerState(bCatchSuccess, Singleton<GameGlobal>.Inst.defenseAIMgr.RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnCatch, HITBALL_CATCH_TYPE.None));
	}
}
