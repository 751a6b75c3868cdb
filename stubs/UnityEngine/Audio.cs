// Stand-in for the Unity engine: AudioSource and AudioClip. Nothing is heard: a source plays for its clip's length, and what played is listed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }
		internal AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		internal static readonly List<string> played = new List<string>();
		public AudioClip clip;
		public bool mute;
		public bool loop;
		float _startedAt = float.NegativeInfinity;

		public bool isPlaying { get { return clip != null && (loop ? _startedAt > float.NegativeInfinity : Time.time < _startedAt + clip.length); } }

		public void Play()
		{
			_startedAt = Time.time;
			if (clip != null) played.Add(clip.name + (mute ? " (muted)" : ""));
		}

		public void Stop() { _startedAt = float.NegativeInfinity; }
	}
}
