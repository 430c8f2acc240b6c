using UnityEngine;

public enum MsgID
{
	Ok,
	Cancel
}

public enum MsgIconType
{
	Alert
}

public delegate void dgMsgInvoke(MsgID id);

// The popup stays in its scene, hidden until it is opened.
public class MessageLogoBoxUI : MonoBehaviour
{
	public UILabel title;
	public UILabel message;
	public UILabel button;

	private static MessageLogoBoxUI inst = null;
	private dgMsgInvoke callback;

	void Awake()
	{
		inst = this;
		gameObject.SetActive(false);
	}

	public static void Open(dgMsgInvoke callback, MsgIconType iconType, string title, string message, string button)
	{
		inst.callback = callback;
		inst.gameObject.SetActive(true);
		inst.title.text = title;
		inst.message.text = message;
		inst.button.text = button;
	}

	public void OnClickOk()
	{
		gameObject.SetActive(false);

		if (callback != null)
		{
			callback(MsgID.Ok);
		}
	}
}
