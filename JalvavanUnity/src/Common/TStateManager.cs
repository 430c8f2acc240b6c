/*
 * A state machine keyed by T. The manager remembers the current key and calls Enter on the state
 * registered for it. Each state keeps its manager so it can move to another step. A change to the
 * current step is skipped unless forced.
 */
using System.Collections.Generic;
using UnityEngine;

public class TState<T>
{
	private TStateManager<T> stateMgr;

	public TState(TStateManager<T> stateManager)
	{
		stateMgr = stateManager;
	}

	public virtual void Enter()
	{
	}

	protected void ChangeState(T seq, bool force = false)
	{
		stateMgr.ChangeState(seq, force);
	}
}

// A step with no state registered is only recorded.
public class TStateManager<T>
{
	public T curState;

	private Dictionary<T, TState<T>> states = new Dictionary<T, TState<T>>();

	public void AddState(T seq, TState<T> state)
	{
		states[seq] = state;
	}

	public void ChangeState(T seq, bool force = false)
	{
		if (!force && EqualityComparer<T>.Default.Equals(seq, curState))
		{
			return;
		}

		// curState is set before Enter runs, so a change made inside Enter is compared against the
		// new step.
		curState = seq;
		Debug.Log("[" + typeof(T).Name + "] " + seq);

		TState<T> state;
		if (states.TryGetValue(seq, out state))
		{
			state.Enter();
		}
	}
}
