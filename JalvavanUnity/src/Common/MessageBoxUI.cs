/*
 * Scene popups register themselves by their concrete type in Awake and start hidden. The static
 * openers look a popup up by type, fill it through Show and show it. Ok or Cancel hides it and
 * then reports which button was used to the stored callback. A popup's Awake must have run before
 * it is opened, and when two objects of one type exist, the one that awoke last is used.
 */
using System.Collections.Generic;
using UnityEngine;

public enum MsgID
{
	Ok,
	Cancel
}

public enum MsgType
{
	Ok,
	OkCancel
}

public enum MsgIconType
{
	Alert
}

public enum NotiType
{
	Question,
	Notification
}

public delegate void dgMsgInvoke(MsgID id);

// A popup stays in its scene, hidden until it is opened.
public class MessageBoxUI : MonoBehaviour
{
	public UILabel title;
	public UILabel message;
	public GameObject buttonCancel;

	/// <summary>
	/// Keyed by runtime type, so the base box and each subclass have separate slots.
	/// </summary>
	private static Dictionary<System.Type, MessageBoxUI> insts = new Dictionary<System.Type, MessageBoxUI>();
	private dgMsgInvoke callback;

	void Awake()
	{
		// GetType gives the subclass, so a MessageItemBoxExUI registers under its own type and not
		// under MessageBoxUI.
		insts[GetType()] = this;
		gameObject.SetActive(false);
	}

	protected static T Get<T>() where T : MessageBoxUI
	{
		// Throws KeyNotFoundException when no popup of type T has awoken.
		return (T)insts[typeof(T)];
	}

	public static void Open(MsgType msgType, dgMsgInvoke callback, NotiType notiType, int titleID, int messageID, int okID, int cancelID, params object[] args)
	{
		// The title and message are looked up by string id, and an unknown id gives empty text.
		// args are formatted into the message text.
		Get<MessageBoxUI>().Show(msgType, callback, Manage.Utility.GetString(titleID), string.Format(Manage.Utility.GetString(messageID), args));
	}

	protected void Show(MsgType msgType, dgMsgInvoke callback, string title, string message)
	{
		// Opening a box that is already shown replaces its callback, so the earlier callback is
		// not called.
		this.callback = callback;
		gameObject.SetActive(true);
		// The cancel button is shown only for OkCancel.
		UIUtil.SetActive(buttonCancel, msgType == MsgType.OkCancel);
		UIUtil.SetLabel(this.title, title);
		UIUtil.SetLabel(this.message, message);
	}

	public void OnClickOk()
	{
		Close(MsgID.Ok);
	}

	public void OnClickCancel()
	{
		Close(MsgID.Cancel);
	}

	private void Close(MsgID id)
	{
		// The box is hidden before the callback runs, so a callback that reopens the same box
		// leaves it visible.
		gameObject.SetActive(false);

		if (callback != null)
		{
			callback(id);
		}
	}
}

public class MessageItemBoxExUI : MessageBoxUI
{
	public enum TYPE
	{
		Item
	}

	public Unit.ItemIconUI icon;

	/// <summary>
	/// Takes literal title and message strings rather than ids, then shows the item's icon.
	/// </summary>
	public static void OpenDialog(TYPE type, int itemID, int count, MsgType msgType, dgMsgInvoke callback, NotiType notiType, string title, string message)
	{
		MessageItemBoxExUI box = Get<MessageItemBoxExUI>();
		box.Show(msgType, callback, title, message);
		box.icon.Apply(itemID, true);
	}
}
