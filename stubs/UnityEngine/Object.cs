// Stand-in for the Unity engine: not the engine, only enough of it for the game's scripts to run.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		internal virtual void DestroyNow() { destroyed = true; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj) Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static Object Instantiate(Object original)
		{
			return Clone(original, null, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Clone(original, position, rotation);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var go in GameObject.all)
				if (go.activeInHierarchy)
					foreach (var c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		// Copies the object with its children and components, public field values included;
		// references into the copied hierarchy point at the copies, as in the engine.
		private static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map)
			{
				if (!(pair.Key is Component)) continue;
				// Copies each public, non-readonly instance field; arrays are cloned with their
				// elements remapped, but lists and other reference values stay shared with the
				// original, unlike Unity, which also copies SerializeField private fields and
				// gives the copy its own lists.
				foreach (var f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (!f.IsInitOnly) f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			}
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
			copy.SetActive(source.activeSelf);
			return map[original];
		}

		private static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.active = parent != null && source.activeSelf;
			go.tag = source.tag;
			go.layer = source.layer;
			go.transform.SetParentRaw(parent);
			map[source] = go;
			foreach (var c in source.components)
				map[c] = c is Transform ? go.transform : go.AddComponent(c.GetType());
			foreach (Transform child in source.transform)
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		private static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
			var array = value as Array;
			if (array == null) return value;
			var copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool kept;
		/// <summary>
		/// Any string is accepted here, and FindGameObjectsWithTag returns an empty array for an
		/// unknown tag, where Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Components wake when their object first becomes active in the hierarchy.
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Host.Awaken(this);
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy) Host.Awaken(this);
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b && b.enabled) Host.Call(b, methodName, value);
			}
		}

		/// <summary>
		/// Matches the whole name only; Unity also reads a name containing '/' as a path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in transform) child.gameObject.DestroyNow();
			foreach (var c in components.ToArray()) c.DestroyNow();
			transform.SetParentRaw(null);
			destroyed = true;
			all.Remove(this);
		}
	}
}
