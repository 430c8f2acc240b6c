/*
 * The login screen view: it shows the channel selector and sets the status label text.
 */
using UnityEngine;

public class LoginSceneUI : MonoBehaviour
{
	public GameObject uiSelectChannel;
	public UILabel stateMsg;

	public void UpdateSelectChannel()
	{
		UIUtil.SetActive(uiSelectChannel, true);
	}

	public void UpdateStateMsg(string msg)
	{
		stateMsg.text = msg;
	}
}
