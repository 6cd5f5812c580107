// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, Transform): a plain headless hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>
	/// Models a headless object hierarchy. Each GameObject starts with its own Transform as its
	/// first component, and one created in the scene registers with EngineLoop when constructed.
	/// Transforms combine local position, rotation and scale up the parent chain to get world
	/// values. A destroyed object compares equal to null, and lookups skip destroyed entries; the
	/// scene searches (FindObjectsOfType, GameObject.Find) also skip inactive objects. Instantiate
	/// works in three steps through a map from each original to its copy: it builds the whole tree
	/// with empty components, then copies fields so that references inside the tree point to the
	/// copy, and then hands the copy to EngineLoop.
	/// </summary>
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public class Object
	{
		string m_sName;
		internal bool m_bDestroyed;

		// A component's name is its object's name.
		public string name
		{
			get { return this is Component c ? (c.gameObject != null ? c.gameObject.name : m_sName) : m_sName; }
			set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else m_sName = value; }
		}

		// An asset (texture, clip…) copies as a plain shallow copy.
		internal Object CloneAsset() { return (Object)MemberwiseClone(); }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_bDestroyed; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool bANull = IsNull(a), bBNull = IsNull(b);
			if (bANull || bBNull) return bANull && bBNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && m_bDestroyed); }
		public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!IsNull(obj)) EngineLoop.QueueDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) EngineLoop.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.m_bKeepOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		// Live, active objects of the scene; the array's element type is the one asked for.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in EngineLoop.SceneObjects)
			{
				if (go.m_bDestroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { list.Add(go); continue; }
				foreach (Component c in go.m_listComponents)
					if (!c.m_bDestroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			Array arr = Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++) arr.SetValue(list[i], i);
			return (Object[])arr;
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject != null ? m_gameObject.transform : null; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		bool m_bDisabled;		// a field that starts false, so components made without a constructor start enabled

		public bool enabled
		{
			get { return !m_bDisabled; }
			set
			{
				if (m_bDisabled != value) return;
				m_bDisabled = !value;
				if (this is MonoBehaviour mb) EngineLoop.OnEnabledChanged(mb);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> m_listComponents = new List<Component>();
		internal bool m_bActiveSelf = true;
		internal bool m_bInScene;		// false for a prefab template, which only Instantiate copies
		internal bool m_bKeepOnLoad;
		Transform m_transform;

		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws a UnityException when
		/// the tag is not defined in its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool bInScene)
		{
			this.name = name;
			m_bInScene = bInScene;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_listComponents.Add(m_transform);
			if (m_bInScene) EngineLoop.RegisterObject(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_transform; } }

		public bool activeSelf { get { return m_bActiveSelf; } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_bDestroyed || !m_bInScene) return false;
				for (Transform t = m_transform; t != null; t = t.m_parent)
					if (!t.m_gameObject.m_bActiveSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_bActiveSelf == value) return;
			bool bWas = activeInHierarchy;
			m_bActiveSelf = value;
			if (bWas != activeInHierarchy) EngineLoop.OnActiveChanged(this, !bWas);
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform child in m_transform.m_listChildren.ToArray())
				child.m_gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		public Component AddComponent(Type type) { return EngineLoop.AddComponent(this, type); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component GetComponent(Type type)
		{
			foreach (Component c in m_listComponents)
				if (!c.m_bDestroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_listComponents)
				if (!c.m_bDestroyed && c is T t) return t;
			return default(T);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		// Calls the method of that name, whatever its visibility, on each script of the object.
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool bReceived = false;
			if (activeInHierarchy)
			{
				foreach (Component c in m_listComponents.ToArray())
					if (c is MonoBehaviour mb && !mb.m_bDestroyed && EngineLoop.CallMessage(mb, methodName, value))
						bReceived = true;
			}
			if (!bReceived && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// An active object of that name; "a/b" finds b under a root object named a.
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split('/');
			foreach (GameObject go in EngineLoop.SceneObjects)
			{
				if (go.m_bDestroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				if (parts.Length == 1) return go;
				Transform t = go.transform;
				int i = parts.Length - 2;
				for (; i >= 0 && t.m_parent != null && t.m_parent.name == parts[i]; i--) t = t.m_parent;
				if (i < 0 && (!name.StartsWith("/") || t.m_parent == null)) return go;
			}
			return null;
		}
	}

	// A plain hierarchy: a child's world point is its parent's rotation and scale applied to its local point, plus the parent's position.
	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_listChildren = new List<Transform>();

		Vector3 m_vLocalPosition = Vector3.zero;
		Vector3 m_vLocalScale = Vector3.one;
		internal Quaternion m_qLocalRotation = Quaternion.identity;

		internal Transform() { }

		public Vector3 localPosition { get { return m_vLocalPosition; } set { m_vLocalPosition = value; } }
		public Vector3 localScale { get { return m_vLocalScale; } set { m_vLocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_qLocalRotation.eulerAngles; } set { m_qLocalRotation = Quaternion.Euler(value); } }

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				// The object keeps its place in the world, as the engine does.
				Vector3 vPos = position;
				Quaternion qRot = rotation;
				Vector3 vScale = lossyScale;
				SetParentOnly(value);
				position = vPos;
				m_qLocalRotation = m_parent != null ? Quaternion.Inverse(m_parent.rotation) * qRot : qRot;
				Vector3 vParentScale = m_parent != null ? m_parent.lossyScale : Vector3.one;
				m_vLocalScale = new Vector3(Div(vScale.x, vParentScale.x), Div(vScale.y, vParentScale.y), Div(vScale.z, vParentScale.z));
			}
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		internal void SetParentOnly(Transform newParent)
		{
			bool bWas = m_gameObject.activeInHierarchy;
			if (m_parent != null) m_parent.m_listChildren.Remove(this);
			m_parent = newParent;
			if (m_parent != null) m_parent.m_listChildren.Add(this);
			if (bWas != m_gameObject.activeInHierarchy) EngineLoop.OnActiveChanged(m_gameObject, !bWas);
		}

		internal Transform root { get { Transform t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount { get { return m_listChildren.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, whereas Unity
		/// throws a UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return m_listChildren[index]; }

		// A child by name, or a path "a/b" of names down the hierarchy.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.m_listChildren)
					if (child.name == part && !child.m_bDestroyed) { next = child; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }

		public Vector3 position
		{
			get { return m_parent != null ? m_parent.TransformPoint(m_vLocalPosition) : m_vLocalPosition; }
			set { m_vLocalPosition = m_parent != null ? m_parent.InverseTransformPoint(value) : value; }
		}

		/// <summary>
		/// rotation and lossyScale are private here, unlike Unity, where both are public and
		/// rotation can also be set.
		/// </summary>
		Quaternion rotation { get { return m_parent != null ? m_parent.rotation * m_qLocalRotation : m_qLocalRotation; } }
		Vector3 lossyScale { get { return m_parent != null ? Vector3.Scale(m_parent.lossyScale, m_vLocalScale) : m_vLocalScale; } }

		// A point in this transform's space to world space, and back.
		Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = m_qLocalRotation * Vector3.Scale(m_vLocalScale, p) + m_vLocalPosition;
			return m_parent != null ? m_parent.TransformPoint(v) : v;
		}

		/// <summary>
		/// Private here, as is TransformPoint, while Unity exposes both conversions publicly.
		/// </summary>
		Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = m_parent != null ? m_parent.InverseTransformPoint(p) : p;
			v = Quaternion.Inverse(m_qLocalRotation) * (v - m_vLocalPosition);
			return new Vector3(Div(v.x, m_vLocalScale.x), Div(v.y, m_vLocalScale.y), Div(v.z, m_vLocalScale.z));
		}
	}

	// Instantiate: a deep copy of an object with its children and components. Component fields (public and
	// private) are copied; references into the original hierarchy are redirected to the copy, others kept;
	// lists and arrays are new containers. Awake runs on the copy after the whole copy is built.
	internal static class Cloner
	{
		internal static Object Instantiate(Object original)
		{
			GameObject srcRoot = original is Component comp ? comp.gameObject : original as GameObject;
			if (srcRoot == null)
				return original.CloneAsset();

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(srcRoot, map);
			copy.name = srcRoot.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Key is Component && !(p.Key is Transform))
					CopyFields(p.Key, p.Value, map);
			EngineLoop.AddToScene(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.tag = src.tag;
			dst.layer = src.layer;
			dst.m_bActiveSelf = src.m_bActiveSelf;
			dst.transform.localPosition = src.transform.localPosition;
			dst.transform.m_qLocalRotation = src.transform.m_qLocalRotation;
			dst.transform.localScale = src.transform.localScale;
			map[src] = dst;
			map[src.transform] = dst.transform;
			foreach (Component c in src.m_listComponents)
			{
				if (c is Transform || c.m_bDestroyed) continue;
				Component d = (Component)EngineLoop.CreateInstance(c.GetType());
				d.m_gameObject = dst;
				if (c is Behaviour b) ((Behaviour)d).enabled = b.enabled;
				dst.m_listComponents.Add(d);
				map[c] = d;
			}
			foreach (Transform child in src.transform.m_listChildren)
			{
				if (child.m_bDestroyed) continue;
				GameObject childCopy = CopyTree(child.m_gameObject, map);
				childCopy.transform.m_parent = dst.transform;
				dst.transform.m_listChildren.Add(childCopy.transform);
			}
			return dst;
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;		// events and callbacks are not part of a copy
					// Every instance field is copied, private and non-serialized ones included,
					// where Unity's Instantiate copies only serialized fields and leaves the rest
					// at their initializer values; containers other than arrays and List<> stay
					// shared with the original.
					f.SetValue(dst, MapValue(f.GetValue(src), map));
				}
			}
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array arr)
			{
				Array copy = (Array)arr.Clone();
				if (!arr.GetType().GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(arr.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(MapValue(item, map));
				return copy;
			}
			return value;
		}
	}
}
