/*
 * Checks how the runner hooks place and move the base runners in the Match scene. Runs condenses
 * the three runner objects into one string that the tests compare. The tests move runners either
 * through DevRunner and BatterTest commands or by calling RunnerManager directly through the
 * GameGlobal singleton.
 */
using Match;
using UnityEngine;
using Xunit;

public class MatchTests
{
	static Player Runner(int b)
	{
		return GameObject.Find("Runner" + b + "B")?.GetComponent<Player>();
	}

	static string Runs()
	{
		string[] runs = new string[3];
		for (int b = 1; b <= 3; b++)
		{
			Player r = Runner(b);
			// For example, targetBase 3 with a state ending "_halfway" gives "3halfway"; a state
			// without an underscore is used whole.
			runs[b - 1] = (r == null) ? "-" : r.targetBase + r.animationState.Substring(r.animationState.LastIndexOf('_') + 1);
		}
		return string.Join(" ", runs);
	}

	[Fact]
	public void TheHooksPutOnMoveAndCatchTheRunners()
	{
		Host.Load("Match");
		Host.Run("set DevRunner bActive2B true", "call DevRunner ActiveRunner ePP_RUNNER_1B", "call DevRunner ActiveRunner ePP_RUNNER_2B");
		Assert.Null(Runner(1));
		Assert.NotNull(Runner(2));

		Host.Run("call DevRunner SetBaseRun ePP_RUNNER_3B 2 true");
		Assert.Equal("- 2 2back", Runs());

		Host.Run("set DevRunner m_defResult Fly", "call DevRunner SetDefCatch");
		Assert.Equal("- 3halfway 4halfway", Runs());
		Host.Run("set DevRunner bCatchSuccess true", "call DevRunner SetCatchSuccess");
		Assert.Equal("- 2back 3back", Runs());

		Host.Run("set DevRunner bSteal2to3 true", "set DevRunner bHalfwayALL true", "call DevRunner Reset");
		DevRunner dev = GameObject.Find("DevRunner").GetComponent<DevRunner>();
		Assert.False(dev.bSteal2to3);
		// Reset clears the steal flag but keeps the other switches set earlier.
		Assert.True(dev.bHalfwayALL && dev.bActive2B && dev.bCatchSuccess);

		// Set to -1 first, so the 0 read afterwards proves PlaySituation wrote it.
		Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.situationType = -1;
		Host.Run("call DevRunner SetBaseRun ePP_BATTER 1", "call BatterTest PlaySituation");
		Assert.Equal(0, GameObject.Find("Batter").GetComponent<Player>().targetBase);
		Assert.Equal(0, Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.situationType);
	}

	[Fact]
	public void EachCatchResultMovesTheRunnersItsWay()
	{
		Host.Load("Match");
		RunnerManager runners = Singleton<GameGlobal>.Inst.playerMgr.runnerMgr;
		// Ground sends all three runners on; Liner sends them back.
		runners.OnHitRunnerState(true, false, HITBALL_CATCH_TYPE.Ground);
		Assert.Equal("2run 3run 4run", Runs());
		runners.OnHitRunnerState(true, false, HITBALL_CATCH_TYPE.Liner);
		Assert.Equal("1back 2back 3back", Runs());

		runners.OnCatchRunnerState(true, Singleton<GameGlobal>.Inst.defenseAIMgr.RunnerJudgment_HitBall(RunnerBallJudgmentTiming.OnCatch, HITBALL_CATCH_TYPE.Ground));
		Assert.Equal("2run 3run 4run", Runs());
		runners.OnCatchRunnerState(false, false);
		Assert.Equal("2run 3run 4run", Runs());
	}

	[Fact]
	public void OtherPositionsAreTakenOffAndABatterlessSituationDoesNothing()
	{
		Host.Load("Match");
		RunnerManager runners = Singleton<GameGlobal>.Inst.playerMgr.runnerMgr;
		runners.situationType = -1;
		Host.Run("call DevRunner ActiveRunner ePP_BATTER", "call BatterTest PlaySituation");
		Assert.Null(GameObject.Find("Batter"));
		// Still -1: with the batter taken off, PlaySituation changed nothing.
		Assert.Equal(-1, runners.situationType);
	}
}
