// Stand-in for UnityEngine's GameObject: components, activation (with the life-cycle calls), tags, searches and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool prefabAsset;   // root of a prefab asset (Engine.Prefab)
		internal bool keepOnLoad;    // DontDestroyOnLoad
		Transform trans;
		string objTag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		public GameObject(string name, params Type[] components) : this(name, false)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			prefabAsset = prefab;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			Runtime.RegisterObject(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return objTag; } set { objTag = value; } }
		public int layer { get; set; }

		public bool CompareTag(string t) { return objTag == t; }

		// ---- activation ----

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = trans; t != null; t = t.parentTrans)
					if (!t.go.activeSelfFlag) return false;
				return true;
			}
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value || destroyed) return;
			Runtime.ChangeActivation(this, () => activeSelfFlag = value);
		}

		// true when this object is in the loaded scene (not destroyed, not part of a prefab asset)
		internal bool InScene
		{
			get
			{
				if (destroyed) return false;
				Transform t = trans;
				while (t.parentTrans != null) t = t.parentTrans;
				return !t.go.prefabAsset;
			}
		}

		// active and in the scene, in one walk up the parents
		internal bool ActiveInScene
		{
			get
			{
				if (destroyed) return false;
				Transform t = trans;
				while (true)
				{
					if (!t.go.activeSelfFlag) return false;
					if (t.parentTrans == null) return !t.go.prefabAsset;
					t = t.parentTrans;
				}
			}
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return trans;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Runtime.RegisterComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			for (int i = 0; i < components.Count; i++)
				if (components[i] is T) return (T)(object)components[i];
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			for (int i = 0; i < components.Count; i++)
				if (type.IsInstanceOfType(components[i])) return components[i];
			return null;
		}

		public Component GetComponent(string type)
		{
			for (int i = 0; i < components.Count; i++)
			{
				for (Type t = components[i].GetType(); t != null; t = t.BaseType)
					if (t.Name == type) return components[i];
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			for (int i = 0; i < components.Count; i++)
				if (components[i] is T) list.Add((T)(object)components[i]);
			return list.ToArray();
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			for (int i = 0; i < components.Count; i++)
				if (type.IsInstanceOfType(components[i])) list.Add(components[i]);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return default(T);
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in trans.children)
			{
				if (!includeInactive && !child.go.activeSelfFlag) continue;
				found = child.go.GetComponentInChildren<T>(includeInactive);
				if (found != null) return found;
			}
			return default(T);
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			Component found = GetComponent(type);
			if (found != null) return found;
			foreach (Transform child in trans.children)
			{
				if (!child.go.activeSelfFlag) continue;
				found = child.go.GetComponentInChildren(type);
				if (found != null) return found;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			for (int i = 0; i < components.Count; i++)
				if (components[i] is T) list.Add((T)(object)components[i]);
			foreach (Transform child in trans.children) child.go.CollectInChildren(list, includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = trans; t != null; t = t.parentTrans)
			{
				if (!t.go.activeInHierarchy) continue;
				T found = t.go.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		// legacy shortcuts
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		// ---- messages ----

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy || destroyed) return;
			bool received = Messages.SendTo(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			if (!activeInHierarchy || destroyed) return;
			bool received = Broadcast(methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		bool Broadcast(string methodName, object parameter)
		{
			if (!activeSelfFlag || destroyed) return false;
			bool received = Messages.SendTo(this, methodName, parameter);
			foreach (Transform child in trans.children)
				received |= child.go.Broadcast(methodName, parameter);
			return received;
		}

		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy || destroyed) return;
			bool received = false;
			for (Transform t = trans; t != null; t = t.parentTrans)
				received |= Messages.SendTo(t.go, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
		}

		// ---- searches ----

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Runtime.LiveSceneObjects())
				if (go.objTag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Runtime.LiveSceneObjects())
				if (go.objTag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}

		public static GameObject Find(string name)
		{
			GameObject go = Engine.Find(name);
			return go != null && go.activeInHierarchy ? go : null;
		}
	}
}
