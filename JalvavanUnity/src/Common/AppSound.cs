/*
 * Plays UI sound effects through a single AudioSource object shared across scenes.
 */
using UnityEngine;

public enum UIEffectSound
{
	Ok,
	MenuSelect
}

public class AppSound
{
	public static void PlayUISound(UIEffectSound sound)
	{
		// The source is found by name or created once. DontDestroyOnLoad keeps it across scene
		// loads.
		GameObject go = GameObject.Find("AppSound");

		if (go == null)
		{
			go = new GameObject("AppSound");
			go.AddComponent<AudioSource>();
			Object.DontDestroyOnLoad(go);
		}

		// The clip comes from Resources/Sound/<enum name>, for example Sound/Ok.
		go.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Sound/" + sound) as AudioClip);
	}
}
