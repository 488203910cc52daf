// Stand-in for UnityEngine's audio (AudioClip, AudioSource) and ParticleSystem: no sound and no particles, they
// only keep their state (volume clamped to 0..1, clip, playing or not) and remember what was played, for tests.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
		public bool isReadyToPlay { get { return true; } }

		public AudioClip(string name, float length = 1f)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		float _volume = 1f;
		public float volume
		{
			get { return _volume; }
			set { _volume = value < 0f ? 0f : (value > 1f ? 1f : value); }
		}
		public AudioClip clip;
		public bool loop;

		/// <summary>Stand-in only: the last clip played (Play or PlayOneShot).</summary>
		public AudioClip LastPlayed { get; private set; }

		public void Play()
		{
			if (clip != null) LastPlayed = clip;
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) LastPlayed = clip;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
	}
}
