// Stand-in for Unity's engine: the host-side API, not part of Unity's, and the frame loop behind it.
// A host registers scene builders, loads the first scene, passes on input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { internal MonoBehaviour owner; internal string method; internal double due; internal float rate; }

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Camera> cameras = new List<Camera>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		internal static bool building;
		internal static string pendingLevel;
		internal static double realTime;
		static int frame;

		// What the game did that a host shows: a quit, addresses to open, clips that would sound, script errors.
		public static bool quit;
		public static readonly List<string> urls = new List<string>();
		public static readonly List<string> sounds = new List<string>();
		public static readonly List<Exception> errors = new List<Exception>();
		public static Action<string> onLoad;

		public static void Register(string scene, Action builder) { scenes[scene] = builder; }
		public static void Seed(int seed) { Random.Seed(seed); }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void Hold(string button) { Input.held.Add(button); Input.down.Add(button); }
		public static void Press(string button) { Hold(button); Input.pressed.Add(button); }
		public static void Release(string button) { Input.held.Remove(button); }
		public static void Axis(string axis, float value) { Input.axes[axis] = value; }
		public static void Type(string text) { Input.inputString = text; }
		public static void Mouse(Vector3 position) { Input.mousePosition = position; }
		// A script switched on since the last frame starts before it gets a mouse message.
		public static void SendMouse(GameObject target, string message) { Starts(); target.SendMessage(message); }
		public static GameObject Find(string name) { return objects.Find(g => g.name == name && g.activeInHierarchy); }
		public static List<T> Active<T>() where T : Component { return components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToList(); }

		// Destroys every object not kept by DontDestroyOnLoad, then builds the scene; it wakes once built.
		public static void Load(string scene)
		{
			Kill(objects.Where(g => g.transform.parent == null && !g.persistent));
			pendingLevel = null;
			Application.loadedLevelName = scene;
			building = true;
			try { scenes[scene](); }
			finally { building = false; }
			foreach (Component c in components.ToArray()) Wake(c);
			if (onLoad != null) onLoad(scene);
		}

		// Start, triggers, Update, coroutines and invokes, destroys, then a pending level load.
		public static void Frame(float seconds)
		{
			// No FixedUpdate, LateUpdate or OnGUI is ever called, unlike Unity's frame. Triggers
			// are checked once per rendered frame rather than on physics steps.
			frame++;
			realTime += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Starts();
			Triggers();
			foreach (MonoBehaviour b in Live())
				if (b.started) Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.stepped != frame && (c.waitFor == null ? Time.now >= c.resumeAt : c.waitFor.done)) Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.due > Time.now || !invokes.Contains(i) || !i.owner) continue;
				if (i.rate < 0) invokes.Remove(i);
				else i.due += i.rate;
				Call(i.owner, i.method);
			}
			invokes.RemoveAll(i => !i.owner);
			while (doomed.Count > 0)
			{
				List<GameObject> now = doomed.ToList();
				doomed.Clear();
				Kill(now);
			}
			if (pendingLevel != null) Load(pendingLevel);
			Input.down.Clear();
			Input.held.ExceptWith(Input.pressed);
			Input.pressed.Clear();
			Input.inputString = "";
		}

		static void Starts()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.started) { b.started = true; Call(b, "Start"); }
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && b.on && b.enabled && c.gameObject.activeInHierarchy) yield return b;
		}

		// Awake once, then OnEnable, for a component that comes alive in an active object.
		internal static void Wake(Component c)
		{
			if (c.on || !c.gameObject.activeInHierarchy) return;
			if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
			if (c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) { c.on = true; Call(c, "OnEnable"); }
		}

		internal static void Activate(GameObject g, bool active)
		{
			if (active && building) return;
			foreach (Component c in g.components.ToArray())
				if (active) Wake(c);
				else Disable(c);
			foreach (Transform t in g.transform.children.ToArray())
				if (t.gameObject.self) Activate(t.gameObject, active);
		}

		static void Disable(Component c)
		{
			if (!c.on) return;
			c.on = false;
			StopCoroutines(c as MonoBehaviour);
			Call(c, "OnDisable");
		}

		// Destroys objects and their children now, detached from their parents.
		static void Kill(IEnumerable<GameObject> roots)
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject g in roots.ToList())
				if (!g.destroyed) { g.transform.SetParent(null); Collect(g, all); }
			foreach (GameObject g in all)
			{
				g.destroyed = true;
				// Destroyed scripts get OnDisable but never OnDestroy, which Unity also sends.
				foreach (Component c in g.components) c.destroyed = true;
			}
			foreach (GameObject g in all)
				foreach (Component c in g.components) Disable(c);
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			cameras.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.owner.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
		}

		static void Collect(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform t in g.transform.children) Collect(t.gameObject, all);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			// An inactive owner gives null with no message, where Unity logs an error that the
			// coroutine could not start.
			if (routine == null || !owner.gameObject.activeInHierarchy) return null;
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner) c.done = true;
		}

		// Runs a coroutine to its next yield: null, WaitForSeconds in scaled time, or another coroutine.
		static void Step(Coroutine c)
		{
			c.stepped = frame;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { c.done = true; return; }
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.resumeAt = w == null ? 0 : Time.now + w.seconds;
			c.waitFor = c.routine.Current as Coroutine;
		}

		// Calls a message by name on one component, private methods included.
		internal static object Call(Component c, string name, params object[] args)
		{
			var key = (c.GetType(), name, args.Length);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static void Report(Exception e)
		{
			errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// Overlapping active colliders, turned with their objects: Enter once, Stay while they overlap, Exit when they part.
		static void Triggers()
		{
			// Any two enabled, active boxes that overlap get messages, with no Rigidbody2D or
			// isTrigger needed as Unity requires. A turned box is tested by the upright rectangle
			// around it, so its corners report contact before the real box touches.
			var boxes = components.OfType<BoxCollider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).Select(c =>
			{
				Vector3 p = c.transform.position, s = c.transform.lossyScale;
				float a = c.transform.rotation.angle * Mathf.Deg2Rad, cos = Mathf.Abs(Mathf.Cos(a)), sin = Mathf.Abs(Mathf.Sin(a));
				float bw = Mathf.Abs(c.size.x * s.x) / 2, bh = Mathf.Abs(c.size.y * s.y) / 2, w = bw * cos + bh * sin, h = bw * sin + bh * cos;
				return (c, x0: p.x - w, x1: p.x + w, y0: p.y - h, y1: p.y + h);
			}).OrderBy(b => b.x0).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count && boxes[j].x0 <= boxes[i].x1; j++)
					if (boxes[j].y0 <= boxes[i].y1 && boxes[i].y0 <= boxes[j].y1)
						now.Add(boxes[i].c.id < boxes[j].c.id ? (boxes[i].c, boxes[j].c) : (boxes[j].c, boxes[i].c));
			foreach (var p in now) Send(p, touching.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach (var p in touching)
				if (!now.Contains(p)) Send(p, "OnTriggerExit2D");
			touching = now;
		}

		static void Send((Collider2D, Collider2D) p, string message)
		{
			foreach (var (to, other) in new[] { p, (p.Item2, p.Item1) })
				if (to.gameObject.activeInHierarchy && (message == "OnTriggerExit2D" || other.gameObject.activeInHierarchy))
					foreach (Component c in to.gameObject.components.ToArray()) Call(c, message, other);
		}

		// Copies the hierarchy and its components' fields; references inside the copy point at the copies.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			if (position.HasValue) { copy.transform.localPosition = position.Value; copy.transform.localRotation = rotation; }
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo f in pair.Key.GetType().GetFields())
						if (!f.IsStatic && !f.IsInitOnly) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			if (copy.activeInHierarchy) Activate(copy, true);
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag, self = src.self };
			Transform t = g.transform, st = src.transform;
			map[src] = g;
			map[st] = t;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			t.SetParent(parent);
			foreach (Component c in src.components)
				if (!(c is Transform)) map[c] = g.Add(c.GetType());
			foreach (Transform child in st.children) CloneTree(child.gameObject, t, map);
			return g;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object m;
			if (v is Object o) return map.TryGetValue(o, out m) ? m : o;
			if (v is Array a)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}
