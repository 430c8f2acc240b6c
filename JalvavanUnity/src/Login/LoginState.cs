/// <summary>
/// The base for login steps. It keeps the scene, and the scene's UI as it was at construction.
/// </summary>
public class LoginState : TState<LoginSceneSeq>
{
	protected LoginScene sceneMgr;
	protected LoginSceneUI sceneUI;
	protected int platformType;

	public LoginState(TStateManager<LoginSceneSeq> stateManager, LoginScene sceneManager)
		: base (stateManager)
	{
		sceneMgr = sceneManager;
		sceneUI = sceneManager.sceneUI;
	}
}
