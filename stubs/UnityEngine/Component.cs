// Stand-in for UnityEngine's Component, Behaviour and MonoBehaviour: access to the owner object, enabled, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go != null ? go.transform : null; } }
		public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }
		public string tag { get { return go.tag; } }

		// Called by the engine every frame, after Update, for every component of an active scene object (deltaTime is scaled).
		internal virtual void EngineTick(float deltaTime) { }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }

		public Animation animation { get { return go.GetComponent<Animation>(); } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Collider collider { get { return go.GetComponent<Collider>(); } }

		public void BroadcastMessage(string methodName, SendMessageOptions options) { go.BroadcastMessage(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null) Runtime.EnabledChanged(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;      // Awake has been called
		internal bool started;     // Start has been called
		internal bool enableCalled; // OnEnable called and OnDisable not yet
		internal int coroutineCount;
		internal BehaviourInfo info;
		internal Action updateCall, lateUpdateCall;

		public static void print(object message) { Debug.Log(message); }

		// ---- invokes ----

		public void Invoke(string methodName, float time) { Runtime.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Runtime.AddInvoke(this, methodName, time, Math.Max(0f, repeatRate)); }
		public void CancelInvoke() { Runtime.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { Runtime.CancelInvokes(this, methodName); }
		public bool IsInvoking(string methodName) { return Runtime.IsInvoking(this, methodName); }

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }
	}
}
