// Stand-in for UnityEngine's legacy animation (Animation, AnimationState, AnimationClip): it draws nothing, but keeps
// one state per clip whose time advances every frame by the scaled deltaTime * speed, so scripts that sample
// normalizedTime (zombie steps, animal attacks) see the real timing. A clip played once stays at normalizedTime 1
// for one frame, then stops; looping clips keep growing past 1. Clip events are sent to the animated object when the state passes their time.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum QueueMode { PlayNow = 2 }

	// An event on a clip: when the playing state passes its time, functionName is sent to the animated object.
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Default;
		public AnimationEvent[] events = new AnimationEvent[0];

		public void AddEvent(AnimationEvent evt)
		{
			AnimationEvent[] e = new AnimationEvent[events.Length + 1];
			events.CopyTo(e, 0);
			e[events.Length] = evt;
			events = e;
		}

		public AnimationClip(string name, float length, WrapMode wrapMode = WrapMode.Default)
		{
			this.name = name;
			this.length = length;
			this.wrapMode = wrapMode;
		}
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float speed = 1f;
		public float weight;
		public WrapMode wrapMode;
		public float time;
		public bool enabled;
		internal bool atEnd;	// a once-played clip reached its end this frame; it stops on the next advance

		public float length { get { return clip != null ? clip.length : 0f; } }

		public float normalizedTime
		{
			get
			{
				float l = length;
				if (l > 0f) return time / l;
				return atEnd ? 1f : 0f;
			}
		}

		public static implicit operator bool(AnimationState s) { return s != null; }

		internal void Start()
		{
			enabled = true;
			weight = 1f;
		}

		internal void Halt()
		{
			enabled = false;
			weight = 0f;
			time = 0f;
			atEnd = false;
		}

		internal void Advance(float deltaTime)
		{
			if (atEnd)
			{
				Halt();
				return;
			}
			time += deltaTime * speed;
			float l = length;
			if ((wrapMode == WrapMode.Once || wrapMode == WrapMode.Default) && time >= l)
			{
				time = l;
				atEnd = true;
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		/// <summary>The default clip (played by Play() and, when playAutomatically, on the first frame).</summary>
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;
		/// <summary>The clips, as the inspector lists them; a builder sets this. State name = clip name.</summary>
		public AnimationClip[] clips = new AnimationClip[0];

		// Runtime states live outside the component's fields, so a clone made by Instantiate gets fresh states of its own.
		class Runtime
		{
			public List<AnimationState> states = new List<AnimationState>();
			public bool autoPlayed;
		}
		static readonly ConditionalWeakTable<Animation, Runtime> runtimes = new ConditionalWeakTable<Animation, Runtime>();

		Runtime RT
		{
			get
			{
				Runtime rt;
				if (runtimes.TryGetValue(this, out rt)) return rt;
				rt = new Runtime();
				foreach (AnimationClip c in clips) if (c != null) AddState(rt, c);
				if (clip != null && Find(rt, clip.name) == null) AddState(rt, clip);
				runtimes.Add(this, rt);
				return rt;
			}
		}

		void AddState(Runtime rt, AnimationClip c)
		{
			AnimationState old = Find(rt, c.name);
			if (old != null) rt.states.Remove(old);
			AnimationState s = new AnimationState();
			s.clip = c;
			s.name = c.name;
			s.wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			rt.states.Add(s);
		}

		static AnimationState Find(Runtime rt, string n)
		{
			foreach (AnimationState s in rt.states) if (s.name == n) return s;
			return null;
		}

		public AnimationState this[string name] { get { return Find(RT, name); } }

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in RT.states) if (s.enabled) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		public bool Play() { return clip != null && Play(clip.name); }

		/// <summary>Plays the state and stops the others; a state already playing is not rewound.</summary>
		public bool Play(string animation)
		{
			return Begin(animation, false) != null;
		}

		public void CrossFade(string animation) { Begin(animation, false); }
		public void CrossFade(string animation, float fadeLength) { Begin(animation, false); }

		/// <summary>Starts the clip from its beginning at once (the game uses QueueMode.PlayNow only) and returns its state.</summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			return Begin(animation, true);
		}

		AnimationState Begin(string name, bool rewind)
		{
			AnimationState target = this[name];
			if (target == null)
			{
				Debug.Log("Animation: no clip named " + name + " on " + gameObject.name);
				return null;
			}
			foreach (AnimationState s in RT.states) if (s != target && s.enabled) s.Halt();
			// A once-played clip sitting on its last frame counts as finished, so it starts again.
			if (rewind || !target.enabled || target.atEnd)
			{
				target.time = 0f;
				target.atEnd = false;
			}
			target.Start();
			return target;
		}

		public void Stop()
		{
			foreach (AnimationState s in RT.states) s.Halt();
		}

		public IEnumerator GetEnumerator() { return RT.states.ToArray().GetEnumerator(); }

		internal override void EngineTick(float deltaTime)
		{
			if (!enabled) return;
			Runtime rt = RT;
			if (playAutomatically && !rt.autoPlayed)
			{
				rt.autoPlayed = true;
				if (clip != null && !isPlaying) Play();
				return;
			}
			rt.autoPlayed = true;
			foreach (AnimationState s in rt.states.ToArray())
			{
				if (!s.enabled) continue;
				float before = s.time;
				s.Advance(deltaTime);
				if (s.clip != null) FireEvents(s, before, s.time);
			}
		}

		// Sends the clip's events whose time the state passed this frame (looping clips: once a loop).
		void FireEvents(AnimationState s, float before, float after)
		{
			float l = s.length;
			bool loop = s.wrapMode == WrapMode.Loop && l > 0f;
			foreach (AnimationEvent e in s.clip.events)
			{
				bool hit = loop ? System.Math.Floor((after - e.time) / l) > System.Math.Floor((before - e.time) / l)
					: e.time > before && e.time <= after;
				if (hit) gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
