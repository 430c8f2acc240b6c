/*
 * On Start, calls Jalvavan.Start, then builds the login state machine with only the Authentication
 * step registered and enters it.
 */
using UnityEngine;
using JalvavanUnity;

public enum LoginSceneSeq
{
	CDNCheck,
	Authentication,
	PatchResources,
	PatchComplete
}

public class LoginScene : MonoBehaviour
{
	public LoginSceneUI sceneUI;
	public TStateManager<LoginSceneSeq> stateMgr;

	void Start()
	{
		Jalvavan.Start();

		stateMgr = new TStateManager<LoginSceneSeq>();
		stateMgr.AddState(LoginSceneSeq.Authentication, new Authentication(stateMgr, this));
		stateMgr.ChangeState(LoginSceneSeq.Authentication);
	}
}
