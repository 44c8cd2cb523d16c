// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// behaviours, transforms, the life cycle, SendMessage, Instantiate's copy, Destroy at the end of
// the frame, tags and coroutines. EngineLoop plays the part of Unity's player loop for the start
// program and the tests: it loads a scene, runs frames and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		internal bool m_Destroyed;

		public virtual string name { get => m_Name; set => m_Name = value; }

		static bool IsNull(Object o) => o is null || o.m_Destroyed;
		/// <summary>As in Unity, a destroyed object compares equal to null.</summary>
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object other ? this == other : o is null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		/// <summary>
		/// Gives only the name here, while Unity's Object.ToString adds the type in parentheses.
		/// </summary>
		public override string ToString() => name;

		public static void Destroy(Object obj) => EngineLoop.Destroy(obj);
		public static T Instantiate<T>(T original) where T : Object => (T)EngineLoop.Instantiate(original);
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static Object[] FindObjectsOfType(Type type) =>
			EngineLoop.SceneObjects.SelectMany(g => g.m_Components).Where(c => type.IsInstanceOfType(c)).ToArray();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_IsPrefab;
		bool m_ActiveSelf = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform => (Transform)m_Components[0];
		public GameObject gameObject => this;
		public bool activeSelf => m_ActiveSelf;
		/// <summary>Active itself and all its parents, and in the scene (not a prefab, not destroyed).</summary>
		public bool activeInHierarchy =>
			m_ActiveSelf && !m_Destroyed && (transform.parent == null ? !m_IsPrefab : transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			// Every new object gets a RectTransform here, unlike Unity, where a new GameObject
			// gets a plain Transform.
			Attach(new RectTransform());
			EngineLoop.s_Objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public void SetActive(bool value)
		{
			if (value == m_ActiveSelf) {
				return;
			}
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			EngineLoop.ActivationChanged(this, was);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (activeInHierarchy && !EngineLoop.s_Loading && c is MonoBehaviour mb) {
				EngineLoop.Enable(mb);
			}
			return c;
		}

		public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();
		public Component GetComponent(Type type) => m_Components.FirstOrDefault(type.IsInstanceOfType);

		public void SendMessage(string methodName) => EngineLoop.SendMessage(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => EngineLoop.SendMessage(this, methodName, value, true);

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws. The tag setter above
		/// likewise accepts any string, where Unity rejects tags that are not defined.
		/// </summary>
		public static GameObject FindWithTag(string tag) => EngineLoop.SceneObjects.FirstOrDefault(g => g.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineLoop.SceneObjects.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject.transform;
		public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }
		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => m_GameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get => m_Enabled;
			set {
				if (value == m_Enabled) {
					return;
				}
				m_Enabled = value;
				if (this is MonoBehaviour mb && mb.m_Awoken && gameObject.activeInHierarchy) {
					EngineLoop.Call(mb, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken;
		internal bool m_Started;

		/// <summary>
		/// Starts even when the object is inactive: the first step runs at once and the coroutine
		/// is dropped at the next frame. Unity instead refuses to start it and logs an error.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName) =>
			EngineLoop.StartCoroutine(this, (IEnumerator)EngineLoop.FindMethod(GetType(), methodName, 0).Invoke(this, null), methodName);

		/// <summary>Stops this behaviour's coroutines started by that name.</summary>
		public void StopCoroutine(string methodName) => EngineLoop.StopCoroutine(this, methodName);
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		[SerializeField] Quaternion m_LocalRotation;

		public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
		public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }

		public Transform parent => m_Parent;
		public Transform GetChild(int index) => m_Children[index];

		public void SetParent(Transform parent) => SetParent(parent, true);

		/// <summary>
		/// worldPositionStays is ignored and local values never change when reparenting. In Unity,
		/// passing true adjusts them to keep the world position.
		/// </summary>
		public void SetParent(Transform parent, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			m_Parent?.m_Children.Remove(this);
			m_Parent = parent;
			parent?.m_Children.Add(this);
			EngineLoop.ActivationChanged(gameObject, was);
		}

		/// <summary>A child by name, or a path of names such as "a/b".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.m_Children.FirstOrDefault(c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string path) => Find(path);

		/// <summary>
		/// Adds euler angles and rebuilds the rotation. Unity's Rotate multiplies localRotation by
		/// Quaternion.Euler(eulers), so results can differ for turns about x or y on an already
		/// rotated transform.
		/// </summary>
		public void Rotate(Vector3 eulers) => m_LocalRotation = Quaternion.Euler(m_LocalRotation.eulerAngles + eulers);

		public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		[SerializeField] Vector2 m_SizeDelta;
		public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }
	}

	/// <summary>
	/// Unity's player loop: the scene's objects, the frame, the life-cycle calls, coroutines, the
	/// deferred destruction and the quit. Errors are printed and kept in Errors, as Unity logs them
	/// and goes on.
	/// </summary>
	public static class EngineLoop
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static bool s_Loading;
		static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<CoroutineState> s_Coroutines = new List<CoroutineState>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static readonly List<string> Errors = new List<string>();

		/// <summary>The objects of the scene that are active in the hierarchy, in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects => s_Objects.Where(g => g.activeInHierarchy).ToList();

		/// <summary>Builds a scene as Unity loads one: the objects first, then Awake and OnEnable.</summary>
		public static void Load(Action build)
		{
			s_Loading = true;
			try {
				build();
			} finally {
				s_Loading = false;
			}
			foreach (GameObject g in s_Objects.Where(g => g.transform.parent == null && g.activeInHierarchy).ToList()) {
				Activate(g);
			}
		}

		/// <summary>Keeps a hierarchy out of the scene, as a prefab: no life cycle, not found.</summary>
		public static GameObject MakePrefab(GameObject root)
		{
			root.m_IsPrefab = true;
			return root;
		}

		/// <summary>
		/// Unloads the scene as Unity does (OnDisable and OnDestroy), drops every tween and
		/// coroutine, and forgets the preferences read: ready for a new launch.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in s_Objects.Where(g => g.transform.parent == null).ToList()) {
				Destroy(g);
			}
			EndOfFrame();
			s_Objects.Clear();
			s_StartQueue.Clear();
			s_DestroyQueue.Clear();
			s_Coroutines.Clear();
			Errors.Clear();
			DG.Tweening.DOTween.Reset();
			Time.time = 0f;
			PlayerPrefs.Reload();
		}

		/// <summary>One frame: Start, FixedUpdate and Update, coroutines, tweens, then the destroys.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			RunStarts();
			// FixedUpdate runs exactly once per frame here. Unity runs it on a fixed timestep,
			// zero or more times per frame.
			foreach (MonoBehaviour mb in ActiveBehaviours()) {
				Call(mb, "FixedUpdate");
			}
			foreach (MonoBehaviour mb in ActiveBehaviours()) {
				Call(mb, "Update");
			}
			foreach (CoroutineState co in s_Coroutines.ToList()) {
				if (!co.m_Owner.gameObject.activeInHierarchy) {
					s_Coroutines.Remove(co);
				} else if (Time.time >= co.m_WaitUntil - 1e-4f) {
					Step(co);
				}
			}
			DG.Tweening.DOTween.Tick(deltaTime);
			EndOfFrame();
		}

		/// <summary>OnApplicationQuit on every active behaviour, then the preferences are written.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in ActiveBehaviours()) {
				Call(mb, "OnApplicationQuit");
			}
			PlayerPrefs.Save();
		}

		static List<MonoBehaviour> ActiveBehaviours() =>
			SceneObjects.SelectMany(g => g.m_Components).OfType<MonoBehaviour>().Where(mb => mb.enabled && mb.m_Started).ToList();

		static void RunStarts()
		{
			while (s_StartQueue.Count > 0) {
				List<MonoBehaviour> batch = s_StartQueue.ToList();
				s_StartQueue.Clear();
				foreach (MonoBehaviour mb in batch) {
					if (!mb.m_Started && mb.enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) {
						mb.m_Started = true;
						Call(mb, "Start");
					}
				}
			}
		}

		internal static void ActivationChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (s_Loading || was == now) {
				return;
			}
			if (now) {
				Activate(g);
			} else {
				Deactivate(g);
			}
		}

		static void Activate(GameObject g)
		{
			foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>().ToList()) {
				if (g.activeInHierarchy) {
					Enable(mb);
				}
			}
			foreach (Transform child in g.transform.m_Children.ToList()) {
				if (child.gameObject.activeInHierarchy) {
					Activate(child.gameObject);
				}
			}
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (!mb.m_Awoken) {
				mb.m_Awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy) {
				Call(mb, "OnEnable");
				if (!mb.m_Started) {
					s_StartQueue.Add(mb);
				}
			}
		}

		static void Deactivate(GameObject g)
		{
			foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>().ToList()) {
				if (mb.m_Awoken && mb.enabled) {
					Call(mb, "OnDisable");
				}
				s_Coroutines.RemoveAll(co => co.m_Owner == mb);
			}
			foreach (Transform child in g.transform.m_Children.ToList()) {
				if (child.gameObject.activeSelf) {
					Deactivate(child.gameObject);
				}
			}
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is null) && !obj.m_Destroyed && !s_DestroyQueue.Contains(obj)) {
				s_DestroyQueue.Add(obj);
			}
		}

		/// <summary>Carries out the destroys asked for during the frame, with OnDisable and OnDestroy.</summary>
		public static void EndOfFrame()
		{
			while (s_DestroyQueue.Count > 0) {
				Object obj = s_DestroyQueue[0];
				s_DestroyQueue.RemoveAt(0);
				if (obj.m_Destroyed) {
					continue;
				}
				GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
				if (obj is Component c && !(obj is Transform)) {
					DestroyComponent(c, g.activeInHierarchy);
					g.m_Components.Remove(c);
					continue;
				}
				bool active = g.activeInHierarchy;
				g.transform.m_Parent?.m_Children.Remove(g.transform);
				g.transform.m_Parent = null;
				DestroyTree(g, active);
			}
		}

		static void DestroyTree(GameObject g, bool active)
		{
			foreach (Component c in g.m_Components.ToList()) {
				DestroyComponent(c, active);
			}
			g.m_Destroyed = true;
			s_Objects.Remove(g);
			foreach (Transform child in g.transform.m_Children.ToList()) {
				DestroyTree(child.gameObject, active && child.gameObject.activeSelf);
			}
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb && mb.m_Awoken) {
				if (active && mb.enabled) {
					Call(mb, "OnDisable");
				}
				Call(mb, "OnDestroy");
				s_Coroutines.RemoveAll(co => co.m_Owner == mb);
			}
			c.m_Destroyed = true;
		}

		// ---- calls by name ----

		internal static MethodInfo FindMethod(Type type, string name, int maxParams)
		{
			if (!s_Methods.TryGetValue((type, name, maxParams), out MethodInfo found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= maxParams)
						.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				}
				s_Methods[(type, name, maxParams)] = found;
			}
			return found;
		}

		/// <summary>A life-cycle message: nothing happens when the behaviour has no such method.</summary>
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			if (m != null) {
				Invoke(m, mb, null);
			}
		}

		static object Invoke(MethodInfo m, object target, object[] args)
		{
			try {
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		public static void LogError(string message)
		{
			Errors.Add(message);
			Console.WriteLine("Error: " + message);
		}

		/// <summary>
		/// Calls the method of that name (any visibility, no or one parameter) on every component of
		/// an active object; with no receiver it logs an error, as Unity does.
		/// </summary>
		internal static void SendMessage(GameObject g, string methodName, object value, bool hasValue)
		{
			bool received = false;
			if (g.activeInHierarchy) {
				foreach (Component c in g.m_Components.ToList()) {
					MethodInfo m = FindMethod(c.GetType(), methodName, 1);
					if (m == null) {
						continue;
					}
					received = true;
					ParameterInfo[] ps = m.GetParameters();
					object arg = value;
					if (ps.Length == 1 && arg is IConvertible && !ps[0].ParameterType.IsInstanceOfType(arg) && ps[0].ParameterType.IsPrimitive) {
						arg = Convert.ChangeType(arg, ps[0].ParameterType);
					}
					Invoke(m, c, ps.Length == 0 ? null : new[] { arg });
				}
			}
			if (!received) {
				LogError("SendMessage " + methodName + " has no receiver! (" + g.name + ")");
			}
		}

		// ---- coroutines ----

		class CoroutineState
		{
			public MonoBehaviour m_Owner;
			public string m_MethodName;
			public Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
			public float m_WaitUntil;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			CoroutineState co = new CoroutineState { m_Owner = owner, m_MethodName = methodName };
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return new Coroutine();
		}

		internal static void StopCoroutine(MonoBehaviour owner, string methodName) =>
			s_Coroutines.RemoveAll(co => co.m_Owner == owner && co.m_MethodName == methodName);

		static void Step(CoroutineState co)
		{
			while (co.m_Stack.Count > 0) {
				IEnumerator it = co.m_Stack.Peek();
				bool more;
				try {
					more = it.MoveNext();
				} catch (Exception e) {
					LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
					s_Coroutines.Remove(co);
					return;
				}
				if (!more) {
					co.m_Stack.Pop();
					continue;
				}
				if (it.Current is IEnumerator nested) {
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_WaitUntil = it.Current is WaitForSeconds w ? Time.time + w.m_Seconds : Time.time + 1e-3f;
				return;
			}
			s_Coroutines.Remove(co);
		}

		// ---- Instantiate ----

		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool loading = s_Loading;
			s_Loading = true;
			GameObject copy;
			try {
				copy = CopyTree(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToList()) {
					CopyFields(pair.Key, pair.Value, map);
				}
			} finally {
				s_Loading = loading;
			}
			if (copy.activeInHierarchy && !s_Loading) {
				Activate(copy);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			if (!source.activeSelf) {
				copy.SetActive(false);
			}
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.m_Components.Skip(1)) {
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(nc);
				map[c] = nc;
			}
			copy.transform.SetParent(parent, false);
			foreach (Transform child in source.transform.m_Children) {
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly) {
						f.SetValue(to, CopyValue(f.GetValue(from), map));
					}
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) {
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			}
			if (value is Array a) {
				Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) {
					na.SetValue(CopyValue(a.GetValue(i), map), i);
				}
				return na;
			}
			// Other reference values, such as lists or class instances, end up shared between the
			// original and the copy. Unity serializes serializable lists and classes into new
			// instances when instantiating.
			return value;
		}
	}
}
