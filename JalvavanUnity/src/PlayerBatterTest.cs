/*
 * Serves as a test hook: PlaySituation resets the batter, then passes its role, the two situation
 * numbers and bSituation to the runner manager. If no batter exists, nothing happens.
 */
using UnityEngine;
using Match;

public class PlayerBatterTest : MonoBehaviour 
{
	public bool bSituation = false;

	public int nSituationType = 0;
	public int nSituationDetailType = 0;

	public void PlaySituation()
	{
		Player batter = Singleton<GameGlobal>.Inst.playerMgr.GetPlayer(E_PLAYER_POSITION.ePP_BATTER);
		if (batter != null)
		{
			batter.Reset();
			Singleton<GameGlobal>.Inst.playerMgr.runnerMgr.SetSituation(batter.playerRole, nSituationType, nSituationDetailType, bSituation);
		}


	}
}
