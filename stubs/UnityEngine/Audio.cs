// Part of the plain UnityEngine stand-in: stands in for Unity's audio (AudioSource, AudioClip, AudioListener, the
// low/high pass filters). Nothing is heard: a source plays on the loop's clock and tells Engine.SoundStarted.
namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic = 0,
		Linear = 1
	}

	public sealed class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	public sealed class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency { get; set; } = 5000f;
		public float lowpassResonaceQ { get; set; } = 1f;
	}

	public sealed class AudioHighPassFilter : Behaviour
	{
		public float cutoffFrequency { get; set; } = 5000f;
		public float highpassResonaceQ { get; set; } = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		bool _playing;
		bool _paused;
		float _delay;
		float _time;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float volume { get; set; } = 1f;
		public int priority { get; set; } = 128;
		public AudioRolloffMode rolloffMode { get; set; }

		public bool isPlaying { get { return _playing; } }

		// seconds into the clip
		public float time
		{
			get { return _time; }
			set { _time = clip == null ? 0f : Mathf.Clamp(value, 0f, clip.length); }
		}

		public void Play() { Play(0UL); }

		// delay in samples at 44100 Hz; a paused source goes on where it was
		public void Play(ulong delay)
		{
			if (clip == null)
				return;
			if (!_paused)
				_time = 0f;
			_paused = false;
			_delay = delay / 44100f;
			_playing = true;
			Engine.Started(this, clip);
		}

		/// <summary>
		/// volumeScale is ignored here, unlike Unity, which scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null)
				Engine.Started(this, clip);
		}

		public void Pause()
		{
			if (_playing)
				_paused = true;
			_playing = false;
		}

		public void Stop()
		{
			_playing = _paused = false;
			_time = 0f;
		}

		// the clip plays until its end unless it loops
		internal void Advance(float seconds)
		{
			if (!_playing || !enabled)
				return;
			if (_delay > 0f)
			{
				float wait = System.Math.Min(_delay, seconds);
				_delay -= wait;
				seconds -= wait;
			}
			_time += seconds;
			float length = clip == null ? 0f : clip.length;
			if (_time < length)
				return;
			if (loop && length > 0f)
				_time %= length;
			else
				Stop();
		}
	}
}
