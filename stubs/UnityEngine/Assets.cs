// Stand-in for the engine's assets: Resources.Load reads Resources/<path>.* beside the program
// (a blank .prefab is an empty object kept out of the scene until it is instantiated).
// An animation clip plays for its length in tick time; sound is the device's, so an AudioSource
// only keeps what it was told to play.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AudioClip : Object
	{
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string[] files = Directory.Exists(Path.GetDirectoryName(full)) ? Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*") : new string[0];
			if (files.Length == 0)
			{
				return null;
			}
			string name = Path.GetFileName(path);
			switch (Path.GetExtension(files[0]))
			{
				case ".txt":
					return new TextAsset { name = name, text = File.ReadAllText(files[0]) };
				case ".anim":
					return new AnimationClip { name = name };
				case ".prefab":
					GameObject asset = new GameObject(name);
					Engine.objects.Remove(asset);
					return asset;
				case ".wav":
					return new AudioClip { name = name };
				default:
					return new Object { name = name };
			}
		}
	}

	public class Animation : Component
	{
		public AnimationClip clip;

		Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		double end;
		int tick = -1;

		public bool isPlaying
		{
			get { return playing != null && (tick == Engine.ticks || Engine.time < end); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
		}

		public AnimationClip GetClip(string name)
		{
			clips.TryGetValue(name, out AnimationClip found);
			return found;
		}

		public bool Play()
		{
			return Play(clip);
		}

		public bool Play(string name)
		{
			return Play(GetClip(name));
		}

		bool Play(AnimationClip clip)
		{
			playing = clip;
			tick = Engine.ticks;
			end = Engine.time + (clip != null ? clip.length : 0);
			return clip != null;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public class AudioSource : Component
	{
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}
}
