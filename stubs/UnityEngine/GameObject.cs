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
		Transform trans;
		string objTag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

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
		/// <summary>
		/// Any string is accepted as a tag here. Unity throws when the tag being set is not defined
		/// in its tag list.
		/// </summary>
		public string tag { get { return objTag; } set { objTag = value; } }
		/// <summary>
		/// Any int is kept as the layer here. Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }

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

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			for (int i = 0; i < components.Count; i++)
				if (components[i] is T) list.Add((T)(object)components[i]);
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

		// legacy shortcuts
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// ---- messages ----

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy || destroyed) return;
			bool received = Messages.SendTo(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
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

		// ---- searches ----

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// In both tag searches, a tag that is not defined just finds nothing, giving null or
			// an empty array. Unity throws for a tag that is not defined.
			foreach (GameObject go in Runtime.LiveSceneObjects())
				if (go.objTag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in Runtime.LiveSceneObjects())
				if (go.objTag == tag && go.activeInHierarchy) list.Add(go);
			return list.ToArray();
		}
	}
}
