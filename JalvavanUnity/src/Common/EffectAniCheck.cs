using System.Collections.Generic;
using UnityEngine;

// Runs its events when the animation on its object has stopped.
public class EffectAniCheck : MonoBehaviour
{
	public List<EventDelegate> onEvent = new List<EventDelegate>();

	private bool isPlay = false;

	public void AddEvent(MonoBehaviour target, string methodName)
	{
		onEvent.Add(new EventDelegate(target, methodName));
	}

	void Update()
	{
		if (GetComponent<Animation>().isPlaying)
		{
			isPlay = true;
		}
		else if (isPlay)
		{
			isPlay = false;
			EventDelegate.Execute(onEvent);
		}
	}
}
