// Internals of the engine stand-in: object registry, life cycle, frame loop, invokes, coroutines, deferred destroy, level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class BehaviourInfo
	{
		/// <summary>
		/// FixedUpdate is never looked up, so no script's FixedUpdate is ever called here, whereas
		/// Unity calls it on every fixed physics step.
		/// </summary>
		internal MethodInfo awake, start, update, lateUpdate, onEnable, onDisable, onDestroy;
		static readonly Dictionary<Type, BehaviourInfo> cache = new Dictionary<Type, BehaviourInfo>();

		internal static BehaviourInfo Get(Type t)
		{
			BehaviourInfo i;
			if (cache.TryGetValue(t, out i)) return i;
			i = new BehaviourInfo();
			i.awake = Messages.Find(t, "Awake").m0;
			i.start = Messages.Find(t, "Start").m0;
			i.update = Messages.Find(t, "Update").m0;
			i.lateUpdate = Messages.Find(t, "LateUpdate").m0;
			i.onEnable = Messages.Find(t, "OnEnable").m0;
			i.onDisable = Messages.Find(t, "OnDisable").m0;
			i.onDestroy = Messages.Find(t, "OnDestroy").m0;
			cache[t] = i;
			return i;
		}
	}

	// Messages by method name: private and base-class methods count; the most-derived declaration wins.
	internal static class Messages
	{
		internal sealed class Entry { internal MethodInfo m0, m1; }
		static readonly Dictionary<(Type, string), Entry> cache = new Dictionary<(Type, string), Entry>();

		internal static Entry Find(Type type, string name)
		{
			Entry e;
			if (cache.TryGetValue((type, name), out e)) return e;
			e = new Entry();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && e.m0 == null) e.m0 = m;
					else if (n == 1 && e.m1 == null) e.m1 = m;
				}
			}
			cache[(type, name)] = e;
			return e;
		}

		// Sends to every script on the object (also disabled ones); true when one had the method.
		internal static bool SendTo(GameObject go, string name, object arg)
		{
			List<Component> list = go.components;
			if (list.Count == 1) return false;
			Component[] snap = list.ToArray();
			bool received = false;
			object ignored;
			for (int i = 0; i < snap.Length; i++)
			{
				MonoBehaviour mb = snap[i] as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (Call(mb, name, arg, arg != null, out ignored, true)) received = true;
			}
			return received;
		}

		internal static bool Call(MonoBehaviour mb, string name, object arg, bool hasArg, out object result, bool startCoroutines)
		{
			result = null;
			Entry e = Find(mb.GetType(), name);
			MethodInfo m;
			object[] args = null;
			if (hasArg && e.m1 != null) m = e.m1;
			else if (e.m0 != null) m = e.m0;
			else if (e.m1 != null) m = e.m1;
			else return false;
			if (m == e.m1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				object a = arg;
				if (a == null) a = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(a))
				{
					try { a = Convert.ChangeType(a, pt); }
					catch (Exception) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": wrong argument type " + arg.GetType().Name); return true; }
				}
				args = new object[] { a };
			}
			result = Runtime.Invoke(mb, m, args);
			if (startCoroutines && result is IEnumerator) Runtime.StartCoroutine(mb, (IEnumerator)result);
			return true;
		}
	}

	internal static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Component> tickers = new List<Component>();
		static readonly Dictionary<Type, bool> tickTypes = new Dictionary<Type, bool>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string loadedScene;
		internal static string pendingLevel;
		static AsyncOperation pendingOp;
		static int pendingOpFrames;
		internal static int suspend;      // > 0 while a scene builds or a clone is made: no life-cycle calls
		static bool needCompact;
		static Exception lastReported;

		// ---- registry ----

		internal static void RegisterObject(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> LiveSceneObjects()
		{
			for (int i = 0; i < objects.Count; i++)
			{
				GameObject go = objects[i];
				if (go.InScene) yield return go;
			}
		}

		internal static void RegisterComponent(Component c)
		{
			Type t = c.GetType();
			bool ticks;
			if (!tickTypes.TryGetValue(t, out ticks))
			{
				MethodInfo m = t.GetMethod("EngineTick", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(float) }, null);
				ticks = m != null && m.DeclaringType != typeof(Component);
				tickTypes[t] = ticks;
			}
			if (ticks) tickers.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			BehaviourInfo info = BehaviourInfo.Get(t);
			mb.info = info;
			mb.updateCall = MakeCall(mb, info.update);
			mb.lateUpdateCall = MakeCall(mb, info.lateUpdate);
			behaviours.Add(mb);
			if (suspend == 0 && c.go.ActiveInScene)
			{
				CallAwake(mb);
				if (!mb.destroyed && mb.go.ActiveInScene) CallEnable(mb);
			}
		}

		static Action MakeCall(MonoBehaviour mb, MethodInfo m)
		{
			if (m == null) return null;
			if (m.ReturnType == typeof(void)) return (Action)m.CreateDelegate(typeof(Action), mb);
			return () => m.Invoke(mb, null);
		}

		// ---- calls with Unity's error handling: a script's exception is logged and the frame goes on ----

		internal static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException ?? e, mb, m.Name); return null; }
		}

		static void CallSafe(MonoBehaviour mb, Action a, string what)
		{
			try { a(); }
			catch (Exception e) { Report(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e, mb, what); }
		}

		internal static void Report(Exception e, Object where, string what)
		{
			if (!ReferenceEquals(e, lastReported))
			{
				lastReported = e;
				string msg = e.GetType().Name + " in " + (where != null ? where.GetType().Name : "?") + "." + what + ": " + e.Message;
				Engine.ErrorCount++;
				Engine.LastError = msg;
				Console.WriteLine("Exception: " + msg + "\n" + e.StackTrace);
			}
		}

		// ---- life cycle ----

		static void CallAwake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			if (mb.info.awake != null) Invoke(mb, mb.info.awake, null);
		}

		static void CallEnable(MonoBehaviour mb)
		{
			if (mb.enableCalled || !mb.enabledFlag || !mb.awoken || mb.destroyed) return;
			mb.enableCalled = true;
			if (mb.info.onEnable != null) Invoke(mb, mb.info.onEnable, null);
		}

		static void CallDisable(MonoBehaviour mb)
		{
			if (!mb.enableCalled) return;
			mb.enableCalled = false;
			if (mb.info.onDisable != null) Invoke(mb, mb.info.onDisable, null);
		}

		static void CallStart(MonoBehaviour mb)
		{
			mb.started = true;
			if (mb.info.start == null) return;
			object r = Invoke(mb, mb.info.start, null);
			IEnumerator e = r as IEnumerator;
			if (e != null && !mb.destroyed) StartCoroutine(mb, e);
		}

		static bool CanRun(MonoBehaviour mb)
		{
			return mb.awoken && !mb.destroyed && mb.enabledFlag && mb.go.ActiveInScene;
		}

		// Awake on every script of the objects (first pass), then OnEnable (second pass).
		internal static void Activate(List<GameObject> list)
		{
			for (int i = 0; i < list.Count; i++)
			{
				GameObject go = list[i];
				if (!go.ActiveInScene) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.awoken && go.ActiveInScene) CallAwake(mb);
				}
			}
			for (int i = 0; i < list.Count; i++)
			{
				GameObject go = list[i];
				if (!go.ActiveInScene) continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && go.ActiveInScene) CallEnable(mb);
				}
			}
		}

		static void Subtree(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			List<Transform> ch = go.transform.children;
			for (int i = 0; i < ch.Count; i++) Subtree(ch[i].go, into);
		}

		// Runs a change of activeSelf or of the parent, then OnDisable / Awake / OnEnable on the objects whose state changed.
		internal static void ChangeActivation(GameObject go, Action change)
		{
			if (suspend > 0 || go.destroyed) { change(); return; }
			List<GameObject> sub = new List<GameObject>();
			Subtree(go, sub);
			bool[] before = new bool[sub.Count];
			for (int i = 0; i < sub.Count; i++) before[i] = sub[i].ActiveInScene;
			change();
			List<GameObject> activated = null;
			for (int i = 0; i < sub.Count; i++)
			{
				bool after = sub[i].ActiveInScene;
				if (before[i] == after) continue;
				if (after) { if (activated == null) activated = new List<GameObject>(); activated.Add(sub[i]); continue; }
				foreach (Component c in sub[i].components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					CallDisable(mb);
					if (mb.coroutineCount > 0) StopCoroutines(mb);
				}
			}
			if (activated != null) Activate(activated);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (suspend > 0 || !mb.awoken || mb.destroyed || !mb.go.ActiveInScene) return;
			if (mb.enabledFlag) CallEnable(mb); else CallDisable(mb);
		}

		// ---- destroy ----

		sealed class PendingDestroy { internal Object obj; internal double due; }
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new PendingDestroy { obj = obj, due = Time.timeD + Math.Max(0f, t) });
		}

		static void RunDestroys()
		{
			if (destroys.Count == 0) return;
			for (int i = 0; i < destroys.Count; i++)
			{
				PendingDestroy p = destroys[i];
				if (p.obj == null || p.due > Time.timeD + 1e-5) continue;
				Object o = p.obj;
				p.obj = null;
				DestroyNow(o);
			}
			destroys.RemoveAll(p => p.obj == null || p.obj.destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			Component c = obj as Component;
			if (c != null) { DestroyComponent(c); return; }
			obj.destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			List<GameObject> sub = new List<GameObject>();
			Subtree(go, sub);
			foreach (GameObject o in sub)
				foreach (Component c in o.components.ToArray())
					if (c is MonoBehaviour) CallDisable((MonoBehaviour)c);
			foreach (GameObject o in sub)
				foreach (Component c in o.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken && !mb.destroyed && mb.info.onDestroy != null) Invoke(mb, mb.info.onDestroy, null);
				}
			Transform p = go.transform.parentTrans;
			if (p != null) { p.children.Remove(go.transform); go.transform.parentTrans = null; }
			foreach (GameObject o in sub)
			{
				o.destroyed = true;
				foreach (Component c in o.components)
				{
					c.destroyed = true;
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.coroutineCount > 0) StopCoroutines(mb);
				}
			}
			needCompact = true;
		}

		static void DestroyComponent(Component c)
		{
			// Destroying a Transform is silently ignored here; Unity also refuses it, but it logs
			// an error.
			if (c is Transform) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				CallDisable(mb);
				if (mb.awoken && mb.info.onDestroy != null) Invoke(mb, mb.info.onDestroy, null);
				if (mb.coroutineCount > 0) StopCoroutines(mb);
			}
			if (c.go != null) c.go.components.Remove(c);
			c.destroyed = true;
			needCompact = true;
		}

		static void Compact()
		{
			if (!needCompact) return;
			needCompact = false;
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			tickers.RemoveAll(c => c.destroyed);
		}

		// ---- invokes ----

		sealed class InvokeEntry
		{
			internal MonoBehaviour owner; internal string name; internal MethodInfo method;
			internal double due; internal float rate; internal int frame; internal int seq; internal bool cancelled;
		}
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<InvokeEntry> dueInvokes = new List<InvokeEntry>();
		static int invokeSeq;

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			if (mb.destroyed) return;
			MethodInfo m = Messages.Find(mb.GetType(), name).m0;
			if (m == null) { Debug.LogError("Trying to Invoke method: " + mb.GetType().Name + "." + name + " couldn't be called."); return; }
			invokes.Add(new InvokeEntry { owner = mb, name = name, method = m, due = Time.timeD + time, rate = rate, frame = Time.frames, seq = ++invokeSeq });
		}

		internal static void CancelInvokes(MonoBehaviour mb, string name)
		{
			foreach (InvokeEntry e in invokes)
				if (e.owner == (object)mb && (name == null || e.name == name)) e.cancelled = true;
		}

		internal static bool IsInvoking(MonoBehaviour mb, string name)
		{
			foreach (InvokeEntry e in invokes)
				if (!e.cancelled && e.owner == (object)mb && (name == null || e.name == name)) return true;
			return false;
		}

		static void RunInvokes()
		{
			if (invokes.Count == 0) return;
			double now = Time.timeD + 1e-5;
			dueInvokes.Clear();
			foreach (InvokeEntry e in invokes)
				if (!e.cancelled && e.frame < Time.frames && e.due <= now) dueInvokes.Add(e);
			if (dueInvokes.Count > 1) dueInvokes.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (InvokeEntry e in dueInvokes)
			{
				for (int guard = 0; guard < 1000 && !e.cancelled && e.due <= now; guard++)
				{
					if (e.owner.destroyed) { e.cancelled = true; break; }
					bool once = e.rate < 0f;
					if (once) e.cancelled = true;   // a single invoke is gone before its call, as in Unity
					else if (e.rate > 0f) e.due += e.rate;
					else { e.due = Time.timeD; e.frame = Time.frames; }   // rate 0: once a frame
					Invoke(e.owner, e.method, null);
					if (once || e.rate <= 0f) break;
				}
			}
			dueInvokes.Clear();
			invokes.RemoveAll(e => e.cancelled || e.owner.destroyed);
		}

		// ---- coroutines ----

		static readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (mb.destroyed || !mb.go.ActiveInScene)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = mb;
			c.stack.Push(routine);
			mb.coroutineCount++;
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Finish(Coroutine c)
		{
			if (c.finished) return;
			c.finished = true;
			c.owner.coroutineCount--;
		}

		static void Advance(Coroutine c)
		{
			while (!c.finished)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Finish(c); Report(e, c.owner, "coroutine"); return; }
				if (c.finished) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { Finish(c); return; }
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { c.stack.Push(nested); continue; }
				c.waitFor = y;
				c.stepFrame = Time.frames;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) c.waitUntil = Time.timeD + w.seconds;
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			if (Time.frames <= c.stepFrame) return false;
			object w = c.waitFor;
			if (w == null) return true;
			if (w is WaitForSeconds) return c.waitUntil <= Time.timeD + 1e-5;
			AsyncOperation op = w as AsyncOperation;
			if (op != null) return op.done;
			Coroutine other = w as Coroutine;
			if (other != null) return other.finished;
			// Any other yielded value resumes on the next frame. In Unity, WaitForEndOfFrame
			// resumes at the end of the same frame, and WaitForFixedUpdate resumes after the next
			// physics step.
			return true;
		}

		static void RunCoroutines()
		{
			if (coroutines.Count == 0) return;
			int n = coroutines.Count;
			for (int i = 0; i < n; i++)
			{
				Coroutine c = coroutines[i];
				if (c.finished) continue;
				if (c.owner.destroyed || !c.owner.go.ActiveInScene) { Finish(c); continue; }
				if (Ready(c)) Advance(c);
			}
			coroutines.RemoveAll(c => c.finished);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in coroutines)
				if (!c.finished && c.owner == (object)mb) Finish(c);
		}

		// ---- scenes ----

		internal static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		internal static void RequestLevel(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			pendingLevel = name;
			pendingOp = op;
			pendingOpFrames = 0;
		}

		static void RunPendingLevel()
		{
			if (pendingLevel == null) return;
			string name = pendingLevel;
			AsyncOperation op = pendingOp;
			if (op != null)
			{
				pendingOpFrames++;
				// Progress here is a fixed tenth per frame, not the real loading work that Unity
				// reports. After 3 frames it reads 0.3; on the 10th frame it reaches 1, the scene
				// loads and done turns true.
				op.progressValue = Math.Min(1f, pendingOpFrames / 10f);
				if (pendingOpFrames < 10) return;
			}
			pendingLevel = null;
			pendingOp = null;
			LoadScene(name);
			if (op != null) op.done = true;
		}

		internal static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded: no builder registered."); return; }
			// destroy the old scene (prefab assets are forgotten)
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || go.transform.parentTrans != null) continue;
				// Only prefab assets are spared, and every other root object is destroyed. Unity,
				// unlike this, carries objects marked with DontDestroyOnLoad over to the new
				// scene.
				if (go.prefabAsset) continue;
				DestroyGameObject(go);
			}
			objects.Clear();
			behaviours.Clear();
			tickers.Clear();
			invokes.RemoveAll(e => e.cancelled || e.owner.destroyed);
			coroutines.RemoveAll(c => c.finished);
			destroys.RemoveAll(p => p.obj == null || p.obj.destroyed);
			pendingLevel = null;
			pendingOp = null;
			needCompact = false;

			loadedScene = name;
			int first = objects.Count;
			suspend++;
			try { build(); }
			finally { suspend--; }
			Activate(objects.GetRange(first, objects.Count - first));
			Compact();
		}

		// ---- the frame ----

		internal static void Step()
		{
			Time.frames++;
			Time.delta = Engine.FrameTime * Time.scale;
			Time.timeD += Time.delta;
			Time.realD += Engine.FrameTime;

			// pending Starts
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (!mb.started && CanRun(mb)) CallStart(mb);
			}

			// Physics is stepped exactly once per frame, between the pending Starts and Update.
			// Unity runs its fixed-timestep physics zero or more times a frame, depending on the
			// time that has passed.
			Physics.Step();

			// Update
			int n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (!CanRun(mb)) continue;
				if (!mb.started) { CallStart(mb); if (!CanRun(mb)) continue; }
				if (mb.updateCall != null) CallSafe(mb, mb.updateCall, "Update");
			}

			RunInvokes();
			RunCoroutines();

			// animation advance and other per-frame engine work
			n = tickers.Count;
			for (int i = 0; i < n; i++)
			{
				Component c = tickers[i];
				if (c.destroyed || !c.go.ActiveInScene) continue;
				try { c.EngineTick(Time.delta); }
				catch (Exception e) { Report(e, c, "EngineTick"); }
			}

			// LateUpdate
			n = behaviours.Count;
			for (int i = 0; i < n; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (mb.lateUpdateCall == null || !mb.started || !CanRun(mb)) continue;
				CallSafe(mb, mb.lateUpdateCall, "LateUpdate");
			}

			RunDestroys();
			Compact();
			RunPendingLevel();
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			tickers.Clear();
			invokes.Clear();
			foreach (Coroutine c in coroutines) c.finished = true;
			coroutines.Clear();
			destroys.Clear();
			scenes.Clear();
			loadedScene = null;
			pendingLevel = null;
			pendingOp = null;
			suspend = 0;
			needCompact = false;
			lastReported = null;
			PlayerPrefs.values.Clear();
			PlayerPrefs.file = null;
			Time.timeD = Time.realD = 0;
			Time.scale = 1f;
			Time.delta = 0f;
			Time.frames = 0;
			// A fixed seed makes every run draw the same random numbers; Unity seeds its generator
			// differently at each launch.
			Random.seed = 12345;
			Engine.QuitRequested = false;
			Engine.OpenedURL = null;
			Engine.ErrorCount = 0;
			Engine.LastError = null;
			Physics.Reset();
		}
	}
}
