/*
 * Keeps the user's balance per currency in a dictionary. A currency with no entry reads as 0,
 * AddMoney creates its entry, and nothing stops it going below 0. For example, AddMoney(eGM_CASH,
 * -50) on a new user stores -50. prevCash is a snapshot of cash taken by InitPrevExchange.
 */
using System.Collections.Generic;

public enum E_GAME_MONEY
{
	eGM_POINT,
	eGM_CASH
}

public class UserBase
{
	public int prevCash;

	private Dictionary<E_GAME_MONEY, int> money = new Dictionary<E_GAME_MONEY, int>();

	public void InitPrevExchange()
	{
		prevCash = GetMoney(E_GAME_MONEY.eGM_CASH);
	}

	public void Cash_Add(int cash)
	{
		AddMoney(E_GAME_MONEY.eGM_CASH, cash);
	}

	public void AddMoney(E_GAME_MONEY type, int value)
	{
		money[type] = GetMoney(type) + value;
	}

	public int GetMoney(E_GAME_MONEY type)
	{
		int value;
		money.TryGetValue(type, out value);
		return value;
	}
}
