/// <summary>
/// A single-button popup whose button text is set on each call. It opens with MsgType.Ok, so its
/// cancel button is hidden.
/// </summary>
public class MessageLogoBoxUI : MessageBoxUI
{
	public UILabel button;

	public static void Open(dgMsgInvoke callback, MsgIconType iconType, string title, string message, string button)
	{
		MessageLogoBoxUI box = Get<MessageLogoBoxUI>();
		box.Show(MsgType.Ok, callback, title, message);
		box.button.text = button;
	}
}
