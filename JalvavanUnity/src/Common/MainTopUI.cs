/*
 * RefreshMyMoney writes the user's current cash into the label of every active MainTopUI.
 */
using UnityEngine;

public class MainTopUI : MonoBehaviour
{
	public UILabel cash;

	public static void RefreshMyMoney()
	{
		foreach (MainTopUI ui in FindObjectsOfType<MainTopUI>())
		{
			ui.cash.text = Singleton<UserBase>.Inst.GetMoney(E_GAME_MONEY.eGM_CASH).ToString();
		}
	}
}
