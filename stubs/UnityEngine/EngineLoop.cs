// Stand-in for the Unity engine's player loop: life cycle, frames, coroutines, Invoke, deferred Destroy, level loads.
// The player program drives it through the public members below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class EngineLoop
	{
		// ---- the player's API ----

		// Called with the scene name when a level loads (after the old scene's objects are gone).
		public static Action<string> SceneLoader;

		// Set once a script calls Application.Quit.
		public static bool QuitRequested { get { return s_bQuitRequested; } }
		internal static bool s_bQuitRequested;

		// The file PlayerPrefs load from at once and save to.
		public static string PrefsFile { get { return PlayerPrefs.s_sFile; } set { PlayerPrefs.SetFile(value); } }

		// The folder holding 001_AnimationOrTween (Resources.Load reads its Resources/ folder); found by walking up when unset.
		public static string ResourcesRoot { get { return PrefabLoader.RepoRoot; } set { PrefabLoader.s_sRepoRoot = value; } }

		// WWW requests still waiting for their answer: the frames run faster than real time, so the player may
		// wait for these before the next frame rather than let the scripts' timeouts run out.
		public static int PendingRequests { get { return WWW.s_nPending; } }

		// Live root objects of the scene, in creation order.
		public static GameObject[] RootObjects
		{
			get { return s_listObjects.Where(go => !go.m_bDestroyed && go.transform.parent == null).ToArray(); }
		}

		// One frame: a pending level load, time advance, Start, Update, Invoke, coroutines, LateUpdate,
		// end-of-frame coroutines, destroys due, then a level load asked for during the frame.
		public static void RunFrame()
		{
			LoadPendingLevel();
			Time.Advance();

			foreach (MonoBehaviour mb in s_listBehaviours.ToArray())
			{
				if (!IsRunning(mb) || mb.m_bStarted) continue;
				mb.m_bStarted = true;
				if (CallCallback(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
			}
			foreach (MonoBehaviour mb in s_listBehaviours.ToArray())
				if (mb.m_bStarted && IsRunning(mb)) CallCallback(mb, "Update");

			RunInvokes();
			RunCoroutines(false);
			foreach (Behaviour clip in s_listClips.ToArray())
				if (!clip.m_bDestroyed && clip.gameObject.activeInHierarchy)
				{
					if (clip is Animation anim) anim.FireDueEvents();
					else ((Animator)clip).HideWhenDone();
				}

			foreach (MonoBehaviour mb in s_listBehaviours.ToArray())
				if (mb.m_bStarted && IsRunning(mb)) CallCallback(mb, "LateUpdate");

			RunCoroutines(true);
			RunDestroys();
			LoadPendingLevel();
		}

		// The end of the run: OnApplicationQuit goes to every live script, as the engine sends it on quitting.
		public static void Shutdown()
		{
			foreach (MonoBehaviour mb in s_listBehaviours.ToArray())
				if (!mb.m_bDestroyed && mb.m_bAwoken) CallCallback(mb, "OnApplicationQuit");
		}

		// ---- scene registry ----

		static readonly List<GameObject> s_listObjects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_listBehaviours = new List<MonoBehaviour>();
		// The Animation and Animator components in the scene, whose clips' timed work runs each frame.
		static readonly List<Behaviour> s_listClips = new List<Behaviour>();

		internal static IEnumerable<GameObject> SceneObjects { get { return s_listObjects.ToArray(); } }

		internal static void RegisterObject(GameObject go) { s_listObjects.Add(go); }

		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.m_bDestroyed && mb.m_bAwoken && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		// ---- life cycle ----

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)CreateInstance(type);
			if (c is MonoBehaviour) FillSerializedDefaults(c, 0);
			c.m_gameObject = go;
			go.m_listComponents.Add(c);
			if (go.m_bInScene && (c is Animation || c is Animator)) s_listClips.Add((Behaviour)c);
			if (go.m_bInScene && c is MonoBehaviour mb)
			{
				s_listBehaviours.Add(mb);
				if (go.activeInHierarchy) Awaken(mb);
			}
			return c;
		}

		// As the engine's serializer does for a script it adds: a serialized field (public or [SerializeField]) that is
		// still null gets an empty string, list or array, or a new instance of its [Serializable] class.
		static void FillSerializedDefaults(object target, int nDepth)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.GetValue(target) != null)
						continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(target, "");
					else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
					else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft) && nDepth < 3
						&& ft.GetConstructor(Type.EmptyTypes) != null)
					{
						object value = Activator.CreateInstance(ft);
						FillSerializedDefaults(value, nDepth + 1);
						f.SetValue(target, value);
					}
				}
		}

		// A fresh start for another run in the same process (tests run one after another): every object goes, with
		// the work still pending, the loaded prefabs and the prefs kept in memory.
		public static void Reset()
		{
			foreach (GameObject go in s_listObjects.ToArray())
				if (!go.m_bDestroyed && go.transform.parent == null) DestroyNow(go);
			s_listObjects.Clear();
			s_listBehaviours.Clear();
			s_listClips.Clear();
			s_listDestroys.Clear();
			s_listInvokes.Clear();
			s_listCoroutines.Clear();
			s_sPendingLevel = null;
			s_bQuitRequested = false;
			Application.s_sLoadedLevelName = "";
			Resources.s_dicLoaded.Clear();
			PlayerPrefs.SetFile(null);
			Input.s_nPressFrame = -1;
			Input.s_vMousePosition = Vector3.zero;
			Random.s_random = new System.Random(0);
			Time.s_nFrameCount = 0;
		}

		// A touch: the first mouse button is down during the next frame.
		public static void Touch() { Input.s_nPressFrame = Time.s_nFrameCount + 1; }
		// A touch at a point of the screen (screen and world points are the same here).
		public static void Touch(Vector3 vPosition) { Input.s_vMousePosition = vPosition; Touch(); }

		// Builds a scene's objects from text in the prefab format (see Assets.cs) and puts them in the scene, awake.
		public static GameObject BuildFromText(string sName, string sText)
		{
			GameObject template = PrefabLoader.Parse(sText.Split('\n'), sName);
			GameObject go = (GameObject)Object.Instantiate(template);
			go.name = template.name;
			return go;
		}

		// Engine components are built with their constructor; a script without a parameterless one is built blank.
		internal static object CreateInstance(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(type, true);
			return RuntimeHelpers.GetUninitializedObject(type);
		}

		// Puts the behaviours of a copied or built hierarchy into the scene, then wakes them (after the whole copy is built).
		internal static void AddToScene(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			CollectTree(root, all);
			foreach (GameObject go in all)
			{
				go.m_bInScene = true;
				s_listObjects.Add(go);
				foreach (Component c in go.m_listComponents)
				{
					if (c is MonoBehaviour mb) s_listBehaviours.Add(mb);
					else if (c is Animation || c is Animator) s_listClips.Add((Behaviour)c);
				}
			}
			foreach (GameObject go in all)
				if (go.activeInHierarchy)
					foreach (Component c in go.m_listComponents.ToArray())
						if (c is MonoBehaviour mb && !mb.m_bAwoken && !mb.m_bDestroyed) Awaken(mb);
		}

		static void CollectTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.m_listChildren) CollectTree(child.m_gameObject, list);
		}

		static void Awaken(MonoBehaviour mb)
		{
			mb.m_bAwoken = true;
			CallCallback(mb, "Awake");
			if (!mb.m_bDestroyed && mb.enabled && !mb.m_bEnableCalled && mb.gameObject.activeInHierarchy)
			{
				mb.m_bEnableCalled = true;
				CallCallback(mb, "OnEnable");
			}
		}

		internal static void OnEnabledChanged(MonoBehaviour mb)
		{
			if (mb.m_gameObject == null || !mb.m_bAwoken || mb.m_bDestroyed || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled && !mb.m_bEnableCalled)
			{
				mb.m_bEnableCalled = true;
				CallCallback(mb, "OnEnable");
			}
			else if (!mb.enabled && mb.m_bEnableCalled)
			{
				mb.m_bEnableCalled = false;
				CallCallback(mb, "OnDisable");
			}
		}

		// The object's activeInHierarchy flipped: wake/enable or disable the scripts below it that follow it.
		internal static void OnActiveChanged(GameObject go, bool bNowActive)
		{
			if (!go.m_bInScene) return;
			foreach (Component c in go.m_listComponents.ToArray())
			{
				if (!(c is MonoBehaviour mb) || mb.m_bDestroyed) continue;
				if (bNowActive)
				{
					if (!mb.m_bAwoken) Awaken(mb);
					else if (mb.enabled && !mb.m_bEnableCalled && go.activeInHierarchy)
					{
						mb.m_bEnableCalled = true;
						CallCallback(mb, "OnEnable");
					}
				}
				else
				{
					StopCoroutines(mb);
					if (mb.m_bEnableCalled)
					{
						mb.m_bEnableCalled = false;
						CallCallback(mb, "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform.m_listChildren.ToArray())
				if (child.m_gameObject.m_bActiveSelf) OnActiveChanged(child.m_gameObject, bNowActive);
		}

		// ---- destroy ----

		static readonly List<KeyValuePair<Object, float>> s_listDestroys = new List<KeyValuePair<Object, float>>();

		internal static void QueueDestroy(Object obj, float t)
		{
			s_listDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void RunDestroys()
		{
			List<KeyValuePair<Object, float>> due = s_listDestroys.Where(p => p.Value <= Time.time).ToList();
			s_listDestroys.RemoveAll(p => p.Value <= Time.time);
			foreach (KeyValuePair<Object, float> p in due)
				if (!Object.IsNull(p.Key)) DestroyNow(p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				Transform parent = go.transform.m_parent;
				DestroyTree(go);
				if (parent != null) parent.m_listChildren.Remove(go.transform);
				go.transform.m_parent = null;
			}
			else if (obj is Transform)
				Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject instead.");
			else if (obj is Component c)
			{
				DestroyComponent(c);
				c.gameObject.m_listComponents.Remove(c);
			}
			else
				obj.m_bDestroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_listComponents.ToArray())
				if (!(c is Transform)) DestroyComponent(c);
			foreach (Transform child in go.transform.m_listChildren.ToArray())
				DestroyTree(child.m_gameObject);
			go.transform.m_bDestroyed = true;
			go.m_bDestroyed = true;
			s_listObjects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.m_bEnableCalled)
				{
					mb.m_bEnableCalled = false;
					CallCallback(mb, "OnDisable");
				}
				if (mb.m_bAwoken) CallCallback(mb, "OnDestroy");
				StopCoroutines(mb);
				s_listInvokes.RemoveAll(inv => inv.owner == mb);
				s_listBehaviours.Remove(mb);
			}
			else if (c is Animation || c is Animator)
				s_listClips.Remove((Behaviour)c);
			c.m_bDestroyed = true;
		}

		// ---- level loading ----

		static string s_sPendingLevel;
		static AsyncOperation s_pendingOp;

		internal static AsyncOperation RequestLevel(string name)
		{
			s_sPendingLevel = name;
			s_pendingOp = new AsyncOperation();
			return s_pendingOp;
		}

		// Destroys every root object not kept with DontDestroyOnLoad, then hands the name to the scene loader.
		static void LoadPendingLevel()
		{
			if (s_sPendingLevel == null) return;
			string sLevel = s_sPendingLevel;
			AsyncOperation op = s_pendingOp;
			s_sPendingLevel = null;
			s_pendingOp = null;
			foreach (GameObject go in RootObjects)
				if (!go.m_bKeepOnLoad) DestroyNow(go);
			Application.s_sLoadedLevelName = sLevel;
			if (SceneLoader != null)
			{
				try { SceneLoader(sLevel); }
				catch (Exception e) { LogException(e); }
			}
			op.m_bDone = true;
		}

		// ---- Invoke ----

		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string sMethod;
			public float fDue;
		}

		static readonly List<InvokeEntry> s_listInvokes = new List<InvokeEntry>();

		internal static void AddInvoke(MonoBehaviour mb, string methodName, float time)
		{
			s_listInvokes.Add(new InvokeEntry { owner = mb, sMethod = methodName, fDue = Time.time + time });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry inv in s_listInvokes.Where(inv => inv.fDue <= Time.time).ToArray())
			{
				if (!s_listInvokes.Remove(inv)) continue;
				CallCallback(inv.owner, inv.sMethod);
			}
		}

		// ---- coroutines ----

		static readonly List<Coroutine> s_listCoroutines = new List<Coroutine>();

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (mb.m_gameObject != null && mb.m_gameObject.m_bInScene && !mb.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_owner = mb };
			co.m_stack.Push(routine);
			s_listCoroutines.Add(co);
			Step(co);		// runs at once up to its first yield, as the engine does
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			s_listCoroutines.RemoveAll(co => co.m_owner == mb);
		}

		static void Step(Coroutine co)
		{
			co.m_nStepFrame = Time.s_nFrameCount;
			co.m_wait = null;
			while (true)
			{
				IEnumerator top = co.m_stack.Peek();
				bool bMore;
				try { bMore = top.MoveNext(); }
				catch (Exception e)
				{
					LogException(e);
					bMore = false;
					co.m_stack.Clear();
				}
				if (!bMore)
				{
					if (co.m_stack.Count > 0) co.m_stack.Pop();
					if (co.m_stack.Count == 0)
					{
						co.m_bDone = true;
						s_listCoroutines.Remove(co);
						return;
					}
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator nested)
				{
					co.m_stack.Push(nested);
					continue;
				}
				co.m_wait = cur;
				if (cur is WaitForSeconds w) co.m_fWaitUntil = Time.time + w.m_fSeconds;
				return;
			}
		}

		static bool IsReady(Coroutine co)
		{
			object wait = co.m_wait;
			if (wait is WaitForSeconds) return Time.time >= co.m_fWaitUntil;
			if (wait is Coroutine inner) return inner.m_bDone;
			if (wait is WWW www) return www.isDone;
			if (wait is AsyncOperation op) return op.isDone;
			return true;
		}

		static void RunCoroutines(bool bEndOfFrame)
		{
			Coroutine[] ready = s_listCoroutines.Where(co =>
				(co.m_wait is WaitForEndOfFrame) == bEndOfFrame
				&& (bEndOfFrame || co.m_nStepFrame != Time.s_nFrameCount)
				&& IsReady(co)).ToArray();
			foreach (Coroutine co in ready)
				if (s_listCoroutines.Contains(co) && !co.m_owner.m_bDestroyed) Step(co);
		}

		// ---- calling scripts by name ----

		static readonly Dictionary<(Type, string), MethodInfo[]> s_dicMethods = new Dictionary<(Type, string), MethodInfo[]>();

		// Methods of that name, whatever their visibility, declared on the type or its bases (most derived first).
		static MethodInfo[] FindMethods(Type type, string name)
		{
			if (s_dicMethods.TryGetValue((type, name), out MethodInfo[] methods)) return methods;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
			methods = list.ToArray();
			s_dicMethods[(type, name)] = methods;
			return methods;
		}

		// A callback with no parameter (Awake, Start, Update, an Invoke); its result, or null.
		internal static object CallCallback(MonoBehaviour mb, string name)
		{
			foreach (MethodInfo m in FindMethods(mb.GetType(), name))
				if (m.GetParameters().Length == 0) return SafeInvoke(mb, m, null);
			return null;
		}

		// SendMessage: a method with one parameter gets the value, one with none is called without it.
		// A method that returns an IEnumerator runs as a coroutine. False when the script has no such method.
		internal static bool CallMessage(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = PickMessageMethod(mb.GetType(), name, value);
			if (m == null) return false;
			object result = Invoke(mb, m, value);
			if (result is IEnumerator routine && !mb.m_bDestroyed) StartCoroutine(mb, routine);
			return true;
		}

		static MethodInfo PickMessageMethod(Type type, string name, object value)
		{
			MethodInfo[] methods = FindMethods(type, name);
			if (value != null)
				foreach (MethodInfo m in methods)
					if (m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return m;
			foreach (MethodInfo m in methods)
				if (m.GetParameters().Length == 0) return m;
			foreach (MethodInfo m in methods)
				if (m.GetParameters().Length == 1) return m;
			return null;
		}

		static object Invoke(MonoBehaviour mb, MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return SafeInvoke(mb, m, null);
			object arg = value;
			if (arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
			// A number for a string parameter (an animation event's "SetText 3") arrives as its text, as a clip's string parameter.
			if (arg is int && ps[0].ParameterType == typeof(string)) arg = arg.ToString();
			return SafeInvoke(mb, m, new object[] { arg });
		}

		static object SafeInvoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
			return null;
		}

		// An exception in a script is logged (type, message, innermost stack line) and the frame goes on.
		internal static void LogException(Exception e)
		{
			string sWhere = "";
			if (e.StackTrace != null)
				sWhere = " " + e.StackTrace.Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + sWhere);
		}
	}
}
