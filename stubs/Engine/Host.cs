// Stand-in for the Unity engine's player loop: the simulated frame loop, the life-cycle calls
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy), messages by
// name, coroutines, Invoke, destruction at the end of the frame and scenes built by registered
// builders. The program that plays the engine's part (example/) drives it through the public calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 60f;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float time)> destroyQueue = new List<(Object, float)>();
		static readonly Dictionary<string, int> sceneIndex = new Dictionary<string, int>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly List<(FieldInfo field, object value)> statics = new List<(FieldInfo, object)>();
		static int building;
		static List<GameObject> built;
		static (int index, AsyncOperation op, int frame)? pendingLoad;
		static bool inFrame, inEndPhase;

		/// <summary>Called at the start of every frame, after input, for the stand-ins that run per frame.</summary>
		public static event Action FrameStarted;
		/// <summary>Every error the engine logged since the last reset.</summary>
		public static readonly List<string> Errors = new List<string>();

		/// <summary>
		/// Starts a fresh player: every static field of the given assemblies (the scripts' and the
		/// stand-ins') goes back to the value it had at the first reset, and all objects, coroutines and
		/// scenes are dropped.
		/// </summary>
		public static void Reset(params Assembly[] assemblies)
		{
			if (statics.Count == 0)
			{
				foreach (Assembly a in assemblies)
					foreach (Type t in a.GetTypes())
					{
						if (t == typeof(Host) || t.Name.Contains("<") || t.ContainsGenericParameters) continue;
						foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsInitOnly && !f.IsLiteral) statics.Add((f, Copy(f.GetValue(null))));
					}
			}
			objects.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
			sceneIndex.Clear(); scenes.Clear(); Errors.Clear();
			pendingLoad = null; building = 0; built = null; inFrame = inEndPhase = false;
			FrameStarted = null;
			foreach (var (f, v) in statics) f.SetValue(null, Copy(v));
		}

		// Collections are restored as fresh copies of their first content, so a reset empties them.
		static object Copy(object v)
		{
			if (v is Array a) return a.Clone();
			if (v is IEnumerable && v.GetType().IsGenericType && v.GetType().Namespace == "System.Collections.Generic") return Activator.CreateInstance(v.GetType(), v);
			return v;
		}

		// ---------------------------------------------------------------- scenes

		public static void RegisterScene(int index, string name, Action build)
		{
			scenes[index] = (name, build);
			sceneIndex[name] = index;
		}

		/// <summary>A load happens at the end of the frame; an asynchronous one a frame later, as it loads in the background.</summary>
		internal static AsyncOperation RequestLoad(int index, bool async)
		{
			AsyncOperation op = new AsyncOperation();
			// A scene load asked for during a frame runs at the end of that frame, and one asked
			// for between frames runs at the end of the next frame. An asynchronous load always
			// waits exactly one frame more. In Unity, an asynchronous load instead finishes
			// whenever the background loading is done.
			pendingLoad = (index, op, (inFrame ? Time.frameCount : Time.frameCount + 1) + (async ? 1 : 0));
			return op;
		}

		public static int IndexOfScene(string name) { return IndexOf(name); }
		internal static int IndexOf(string name)
		{
			int i;
			return sceneIndex.TryGetValue(name, out i) ? i : -1;
		}

		/// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, then the scene is built.</summary>
		public static void LoadScene(int index)
		{
			if (!scenes.ContainsKey(index))
			{
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToList())
				if (go.transform.parent == null && !go.keep && !go.destroyed && !(go.asset && Resources.Holds(go))) DestroyNow(go);
			destroyQueue.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			Console.WriteLine("# scene " + index + " \"" + scenes[index].name + "\" loaded");
			Build(scenes[index].build);
		}

		/// <summary>
		/// Runs a scene builder: the objects it makes get their fields wired before any Awake runs,
		/// as a scene file's objects do; then every active one wakes.
		/// </summary>
		public static void Build(Action builder)
		{
			List<GameObject> outer = built;
			built = new List<GameObject>();
			building++;
			try { builder(); }
			finally { building--; }
			List<GameObject> made = built;
			built = outer;
			if (building == 0) WakeAll(made);
		}

		/// <summary>Marks an object and its children as an asset (a prefab): it is not in the scene until instantiated.</summary>
		public static GameObject Asset(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go)) g.asset = true;
			return go;
		}

		static void WakeAll(List<GameObject> made)
		{
			foreach (GameObject go in made)
			{
				if (go.asset || go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToList())
					if (c is Behaviour b && !b.awoken && !b.destroyed) Wake(b);
			}
		}

		static void Wake(Behaviour b)
		{
			b.awoken = true;
			if (b is MonoBehaviour m) Call(m, "Awake", null, false);
			if (b.enabled && b.gameObject.activeInHierarchy && b is MonoBehaviour m2) Call(m2, "OnEnable", null, false);
		}

		// ---------------------------------------------------------------- objects

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			if (building > 0) built.Add(go);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(g => !g.asset && !g.destroyed).ToList();
		}

		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform c in list[i].transform.children) list.Add(c.gameObject);
			return list;
		}

		internal static bool IsLive(Behaviour b)
		{
			return b.enabled && b.awoken && !b.destroyed && !b.gameObject.asset && b.gameObject.activeInHierarchy;
		}

		internal static List<Behaviour> LiveBehaviours(GameObject root)
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject g in Hierarchy(root))
				foreach (Component c in g.components) if (c is Behaviour b && IsLive(b)) list.Add(b);
			return list;
		}

		internal static void ActivationChanged(List<Behaviour> before, List<Behaviour> after)
		{
			foreach (Behaviour b in before)
				if (!after.Contains(b))
				{
					if (b is MonoBehaviour m) { Call(m, "OnDisable", null, false); StopCoroutines(m); }
				}
			if (building > 0) return;
			HashSet<GameObject> roots = new HashSet<GameObject>(after.Select(b => b.gameObject));
			foreach (Behaviour b in before) roots.Add(b.gameObject);
			// Behaviours that were never awake wake now that their object is active.
			foreach (GameObject g in objects.ToList())
			{
				if (g.asset || g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToList())
					if (c is Behaviour b && !b.awoken && !b.destroyed) { Wake(b); after.Remove(b); }
			}
			foreach (Behaviour b in after)
				if (!before.Contains(b) && b is MonoBehaviour m && IsLive(b)) Call(m, "OnEnable", null, false);
		}

		internal static void EnableChanged(Behaviour b, bool wasLive)
		{
			bool live = IsLive(b);
			if (live == wasLive || !(b is MonoBehaviour m)) return;
			Call(m, live ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void ComponentAdded(Component c)
		{
			if (building > 0 || !(c is Behaviour b) || c.gameObject.asset || !c.gameObject.activeInHierarchy) return;
			Wake(b);
		}

		internal static Object CloneHierarchy(GameObject original, Component wanted)
		{
			Dictionary<object, object> map = new Dictionary<object, object>();
			List<GameObject> made = new List<GameObject>();
			building++;
			List<GameObject> outer = built;
			built = made;
			GameObject root;
			try
			{
				root = CloneNode(original, null, map);
				root.name = original.name + "(Clone)";
				root.transform.position = original.transform.position;
				root.transform.rotation = original.transform.rotation;
				foreach (object o in map.Values)
					if (o is Component c && !(c is Transform)) Remap(c, map);
			}
			finally { building--; built = outer; }
			if (outer != null) outer.AddRange(made);
			if (building == 0) WakeAll(made);
			return wanted != null ? (Object)map[wanted] : root;
		}

		static GameObject CloneNode(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(src.name);
			copy.tag = src.tag; copy.layer = src.layer; copy.active = src.active;
			map[src] = copy; map[src.transform] = copy.transform;
			if (parent != null) { parent.children.Add(copy.transform); SetParentField(copy.transform, parent); }
			copy.transform.localPosition = src.transform.localPosition;
			copy.transform.localRotation = src.transform.localRotation;
			copy.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = (Component)c.CloneShallow();
				cc.destroyed = false;
				if (cc is Behaviour b) { b.awoken = false; b.started = false; }
				cc.Attach(copy);
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform.children) CloneNode(child.gameObject, copy.transform, map);
			return copy;
		}

		static readonly FieldInfo parentField = typeof(Transform).GetField("parentT", BindingFlags.Instance | BindingFlags.NonPublic);
		static void SetParentField(Transform t, Transform p) { parentField.SetValue(t, p); }

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					object mapped;
					if ((v is GameObject || v is Component) && map.TryGetValue(v, out mapped)) f.SetValue(c, mapped);
					else if (v is Array arr && (typeof(GameObject).IsAssignableFrom(arr.GetType().GetElementType()) || typeof(Component).IsAssignableFrom(arr.GetType().GetElementType())))
					{
						Array copy = (Array)arr.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							object e = copy.GetValue(i);
							if (e != null && map.TryGetValue(e, out mapped)) copy.SetValue(mapped, i);
						}
						f.SetValue(c, copy);
					}
				}
		}

		internal static void QueueDestroy(Object obj, float t) { destroyQueue.Add((obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				List<Behaviour> live = LiveBehaviours(go);
				foreach (Behaviour b in live) if (b is MonoBehaviour m) Call(m, "OnDisable", null, false);
				foreach (GameObject g in Hierarchy(go))
				{
					foreach (Component c in g.components)
						if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null, false);
					foreach (Component c in g.components) c.destroyed = true;
					g.destroyed = true;
					objects.Remove(g);
				}
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is Behaviour b && IsLive(b) && b is MonoBehaviour m) Call(m, "OnDisable", null, false);
				if (c is MonoBehaviour m2 && m2.awoken) Call(m2, "OnDestroy", null, false);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		// ---------------------------------------------------------------- messages

		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (methodCache.TryGetValue((type, name), out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == mi.GetBaseDefinition())) list.Add(mi);
			found = list.ToArray();
			methodCache[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// Calls a method by name on a behaviour, private or not; an argument also reaches a method
		/// without parameters, and a method that returns IEnumerator runs as a coroutine.
		/// </summary>
		public static object Call(MonoBehaviour b, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Methods(b.GetType(), name);
			if (ms.Length == 0) return Missing.Value;
			MethodInfo pick = null;
			if (hasArg) pick = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
			if (pick == null) pick = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (pick == null) pick = ms[0];
			object[] args = pick.GetParameters().Length == 0 ? null : new object[] { hasArg ? arg : DefaultOf(pick.GetParameters()[0].ParameterType) };
			object result;
			try { result = pick.Invoke(b, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
			if (result is IEnumerator routine) return StartCoroutine(b, routine);
			return result;
		}

		static object DefaultOf(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static bool Deliver(GameObject go, string name, object arg, bool hasArg)
		{
			bool found = false;
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour m && !m.destroyed && Methods(m.GetType(), name).Length > 0)
				{
					found = true;
					Call(m, name, arg, hasArg);
				}
			return found;
		}

		internal static void Send(GameObject go, string name, object arg, bool hasArg, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			if (!Deliver(go, name, arg, hasArg) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---------------------------------------------------------------- coroutines and Invoke

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!b.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { owner = b, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { LogException(e); more = false; }
			if (!more || co.stopped) { co.done = true; coroutines.Remove(co); return; }
			object y = co.routine.Current;
			co.wait = y;
			co.endOfFrame = y is WaitForEndOfFrame;
			co.resumeFrame = co.endOfFrame && inFrame && !inEndPhase ? Time.frameCount : Time.frameCount + 1;
			if (y is WaitForSeconds s) co.resumeTime = Time.time + s.seconds;
			if (y is IEnumerator nested) co.wait = StartCoroutine(co.owner, nested);
		}

		static bool Ready(Coroutine co)
		{
			if (Time.frameCount < co.resumeFrame) return false;
			switch (co.wait)
			{
				case WaitForSeconds _: return Time.time >= co.resumeTime - 1e-4f;
				case Coroutine other: return other.done;
				case AsyncOperation op: return op.isDone;
				case CustomYieldInstruction ci: return !ci.keepWaiting;
				default: return true;
			}
		}

		static void RunCoroutines(bool endPhase)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.stopped || co.endOfFrame != endPhase) continue;
				if (!co.owner) { co.done = true; coroutines.Remove(co); continue; }
				if (Ready(co)) Step(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (Coroutine co in coroutines.ToList())
				if (ReferenceEquals(co.owner, b)) { co.stopped = true; co.done = true; coroutines.Remove(co); }
		}

		internal static void AddInvoke(MonoBehaviour b, string method, float delay) { invokes.Add((b, method, Time.time + delay)); }
		internal static void CancelInvoke(MonoBehaviour b, string method) { invokes.RemoveAll(i => ReferenceEquals(i.b, b) && i.method == method); }

		static void RunInvokes()
		{
			foreach (var inv in invokes.Where(i => Time.time >= i.time - 1e-4f).ToList())
			{
				invokes.Remove(inv);
				if (inv.b) Call(inv.b, inv.method, null, false);
			}
		}

		// ---------------------------------------------------------------- the frame loop

		static List<MonoBehaviour> Ticking()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
				if (!go.asset && !go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components) if (c is MonoBehaviour m && IsLive(m)) list.Add(m);
			return list;
		}

		static void Tick(string message)
		{
			foreach (MonoBehaviour m in Ticking())
				if (IsLive(m) && m.started && Methods(m.GetType(), message).Length > 0) Call(m, message, null, false);
		}

		static void RunDestroys()
		{
			foreach (var d in destroyQueue.Where(d => Time.time >= d.time - 1e-4f).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.obj);
			}
		}

		/// <summary>Runs one frame of the player loop.</summary>
		public static void Frame()
		{
			// A Destroy between frames (a command's) is done before the next frame, as at the engine's end of frame.
			RunDestroys();
			inFrame = true;
			// Game time moves on by exactly FrameTime every frame. In Unity, the step follows each
			// frame's real duration.
			Time.Advance(FrameTime);
			FrameStarted?.Invoke();
			foreach (MonoBehaviour m in Ticking())
				if (!m.started && IsLive(m)) { m.started = true; Call(m, "Start", null, false); }
			// FixedUpdate runs exactly once per frame here. Unity runs it zero or more times per
			// frame on its own fixed timestep, which is 0.02 seconds by default.
			Tick("FixedUpdate");
			Tick("Update");
			RunCoroutines(false);
			RunInvokes();
			Tick("LateUpdate");
			// OnGUI is called once per frame here. Unity calls it once for each GUI event, so at
			// least a layout pass and a repaint pass happen every frame.
			Tick("OnGUI");
			inEndPhase = true;
			RunCoroutines(true);
			inEndPhase = false;
			RunDestroys();
			Input.EndFrame();
			if (pendingLoad.HasValue && Time.frameCount >= pendingLoad.Value.frame)
			{
				var load = pendingLoad.Value;
				pendingLoad = null;
				LoadScene(load.index);
				load.op.isDone = true;
			}
			inFrame = false;
		}

		/// <summary>Runs the frame loop for the given game time.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>The message methods a MonoBehaviour called by the application quitting.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour m in Ticking()) if (Methods(m.GetType(), "OnApplicationQuit").Length > 0) Call(m, "OnApplicationQuit", null, false);
		}

		/// <summary>Finds a scene object by name, active or not (the host's lookup for commands and tests).</summary>
		public static List<GameObject> FindAll(string name) { return objects.Where(g => !g.asset && !g.destroyed && g.name == name).ToList(); }
		public static GameObject FindAny(string name)
		{
			return objects.FirstOrDefault(g => !g.asset && !g.destroyed && g.name == name);
		}
	}

	public class YieldInstruction { }
	/// <summary>
	/// Unlike Unity's, this CustomYieldInstruction does not implement IEnumerator, and Ready reads
	/// keepWaiting directly.
	/// </summary>
	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool endOfFrame, done, stopped;
	}
	/// <summary>
	/// Only isDone exists here. Unity's AsyncOperation also has progress, allowSceneActivation,
	/// priority and a completed event.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
