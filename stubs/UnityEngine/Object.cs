// Stand-in for Unity's engine: objects, game objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and converts to false, as the scripts expect.
		public static bool operator ==(Object a, Object b)
		{
			bool anull = (object)a == null || a.destroyed, bnull = (object)b == null || b.destroyed;
			return anull || bnull ? anull && bnull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		// Destroys a game object at the end of the frame.
		public static void Destroy(Object o)
		{
			// Only a game object is queued; a component passed here is ignored, where Unity
			// removes that component from its object.
			GameObject g = o as GameObject;
			if (g != null && !Engine.doomed.Contains(g)) Engine.doomed.Add(g);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? ((Component)o).gameObject;
			while (g.transform.parent != null) g = g.transform.parent.gameObject;
			g.persistent = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (Component c in Engine.components)
				if (c is T t && c.gameObject.activeInHierarchy) return t;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool self = true, persistent;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			Add(typeof(Transform));
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (self == value) return;
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Add(typeof(T));
			if (c is TextMesh) Add(typeof(MeshRenderer));
			if (!Engine.building && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		// Adds a bare component; new inspector strings, arrays and lists start empty, as Unity serialises them.
		internal Component Add(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			if (c is Camera cam) Engine.cameras.Add(cam);
			if (c is MonoBehaviour && type.Assembly != typeof(Object).Assembly)
				foreach (var f in type.GetFields())
				{
					if (f.IsStatic || f.GetValue(c) != null) continue;
					if (f.FieldType == typeof(string)) f.SetValue(c, "");
					else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					else if (typeof(IList).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(c, Activator.CreateInstance(f.FieldType));
				}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public bool CompareTag(string t) { return tag == t; }

		// Reaches every component that has the method, private ones included.
		public void SendMessage(string methodName)
		{
			// A method that no component has is skipped silently, whereas Unity's SendMessage
			// reports an error by default when nothing receives it.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
		}

		public static GameObject FindGameObjectWithTag(string t)
		{
			foreach (GameObject g in Engine.objects)
				if (g.tag == t && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string t)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.objects)
				if (g.tag == t && g.activeInHierarchy) found.Add(g);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		internal bool awoken, started, on;
		internal readonly int id = ++count;
		static int count;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting it calls neither OnEnable nor OnDisable, where Unity's enabled property sends
		/// them.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName); }

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.name == methodName) c.done = true;
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal double resumeAt;
		internal Coroutine waitFor;
		internal int stepped;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
