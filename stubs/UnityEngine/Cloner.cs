// Instantiate's deep clone for the engine stand-in: copies a hierarchy and its components' fields, re-pointing
// references into the original hierarchy to the clone's parts (also inside arrays, List<T> and [Serializable] classes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Builds Instantiate's copy in two passes. CopyObject first creates the whole new hierarchy
	/// and records each source object, transform and component against its copy in one reference
	/// map. CopyFields then fills each copied component, and CloneValue swaps any mapped reference
	/// for its copy. Runtime.suspend stays raised while this runs, and the created objects go to
	/// Runtime.Activate only once it is back to zero.
	/// </summary>
	internal static class Cloner
	{
		static readonly object Keep = new object();   // "leave the fresh instance's own value"
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Vector3 pos, Quaternion rot)
		{
			GameObject srcRoot = original as GameObject;
			Component srcComp = original as Component;
			if (srcComp != null) srcRoot = srcComp.gameObject;
			if (srcRoot == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			List<GameObject> created = new List<GameObject>();
			Runtime.suspend++;
			GameObject root;
			try
			{
				root = CopyObject(srcRoot, null, map, pairs, created);
				foreach (KeyValuePair<Component, Component> p in pairs)
				{
					CopyFields(p.Key, p.Value, map);
					Behaviour sb = p.Key as Behaviour;
					if (sb != null) ((Behaviour)p.Value).enabledFlag = sb.enabledFlag;
				}
				foreach (KeyValuePair<Component, Component> p in pairs) Runtime.RegisterComponent(p.Value);
				root.name = srcRoot.name + "(Clone)";
				Transform t = root.transform;
				t.localScale = srcRoot.transform.localScale;
				t.position = pos;
				t.rotation = rot;
			}
			finally { Runtime.suspend--; }
			if (Runtime.suspend == 0) Runtime.Activate(created);
			return srcComp != null ? (Object)map[srcComp] : root;
		}

		static GameObject CopyObject(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, List<GameObject> created)
		{
			GameObject dst = new GameObject(src.name);
			created.Add(dst);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.activeSelfFlag = src.activeSelfFlag;
			map[src] = dst;
			map[src.transform] = dst.transform;
			Transform st = src.transform, dt = dst.transform;
			if (parent != null) { dt.parentTrans = parent; parent.children.Add(dt); }
			dt.localPosition = st.localPosition;
			dt.localRotation = st.localRotation;
			dt.localScale = st.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = dst;
				dst.components.Add(nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in st.children) CopyObject(child.go, dt, map, pairs, created);
			return dst;
		}

		// Instance fields declared below the stand-in's own base classes.
		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] f;
			if (fieldCache.TryGetValue(type, out f)) return f;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo fi in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!fi.IsLiteral && !fi.IsDefined(typeof(NonSerializedAttribute), false)) list.Add(fi);
			f = list.ToArray();
			fieldCache[type] = f;
			return f;
		}

		/// <summary>
		/// Copies every instance field not marked NonSerialized, private ones included, unlike
		/// Unity, whose Instantiate copies only serialized fields (public ones or those marked
		/// SerializeField).
		/// </summary>
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo fi in Fields(src.GetType()))
			{
				object v = CloneValue(fi.GetValue(src), map, 0);
				if (!ReferenceEquals(v, Keep)) fi.SetValue(dst, v);
			}
		}

		static bool UserSerializable(Type t)
		{
			return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}

		static object CloneValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { object m; return map.TryGetValue(o, out m) ? m : o; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
			if (depth > 8) return v;
			if (t.IsArray)
			{
				Array a = (Array)v;
				if (a.Rank != 1) return a.Clone();
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Element(a.GetValue(i), map, depth), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList n = (IList)Activator.CreateInstance(t, src.Count);
				foreach (object e in src) n.Add(Element(e, map, depth));
				return n;
			}
			if (UserSerializable(t))
			{
				object n = t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null
					? RuntimeHelpers.GetUninitializedObject(t) : Activator.CreateInstance(t, true);
				for (Type b = t; b != null && b != typeof(object) && b != typeof(ValueType); b = b.BaseType)
					foreach (FieldInfo fi in b.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						if (fi.IsLiteral) continue;
						object fv = CloneValue(fi.GetValue(v), map, depth + 1);
						if (!ReferenceEquals(fv, Keep)) fi.SetValue(n, fv);
					}
				return n;
			}
			if (t.IsValueType) return v;   // Vector3, Color, ... (copied by value)
			return Keep;                    // dictionaries, delegates and other unserialised classes: the clone keeps its own
		}

		static object Element(object e, Dictionary<object, object> map, int depth)
		{
			object c = CloneValue(e, map, depth + 1);
			return ReferenceEquals(c, Keep) ? e : c;
		}
	}
}
