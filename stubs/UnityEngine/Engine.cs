// Stand-in for the Unity player loop: Unity's messages (found by name, as Unity does), coroutines,
// end-of-frame destruction and scene loading. The host (player/) fills Scenes and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Scene names in build order, and what places a scene's objects; set by the host.</summary>
		public static IList<string> Scenes = new List<string>();
		public static Action<string> BuildScene;
		/// <summary>Called once the objects of a scene are placed, before their Awake.</summary>
		public static Action<IList<GameObject>> SceneBuilt;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<Component> pendingAwake = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static bool loading, cloning;
		static string pendingScene;
		internal static AsyncOperation pendingAsync;
		public static bool QuitRequested;
		public static string LoadedScene = "";

		/// <summary>Forgets every object and all engine state, as a new run of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); destroyQueue.Clear(); awoken.Clear(); started.Clear();
			pendingAwake.Clear(); coroutines.Clear(); loading = false; pendingScene = null; pendingAsync = null;
			QuitRequested = false; LoadedScene = ""; Time.Reset(); Input.Reset();
		}

		/// <summary>Every live object, for the host's commands.</summary>
		public static GameObject[] Objects { get { return objects.Where(o => o).ToArray(); } }

		internal static bool IsAwake(Component c) { return awoken.Contains(c); }

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo Find(Type type, string name, int args)
		{
			if (!methods.TryGetValue((type, name, args), out MethodInfo found)) methods[(type, name, args)] = found = Search(type, name, args);
			return found;
		}

		static MethodInfo Search(Type type, string name, int args)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args);
				if (m != null) return m;
			}
			return null;
		}

		/// <summary>Calls a message on a component; an exception is logged and the loop goes on.</summary>
		internal static bool Message(Component c, string name, params object[] args)
		{
			if (!(c is MonoBehaviour)) return false;
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, args.Take(m.GetParameters().Length).ToArray());
				if (result is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			catch (Exception ex) { Debug.LogException(ex); }
			return true;
		}

		internal static void ComponentAdded(Component c)
		{
			if (cloning) return;
			if (loading) pendingAwake.Add(c);
			else if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (!awoken.Add(c)) return;
			Message(c, "Awake");
			if (!c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Message(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (loading && pendingAwake.Contains(c)) continue;
				if (active)
				{
					if (!awoken.Contains(c)) Wake(c);
					else if (!(c is Behaviour b) || b.enabled) Message(c, "OnEnable");
				}
				else if (awoken.Contains(c))
				{
					if (c is MonoBehaviour mb) mb.StopAllCoroutines();
					Message(c, "OnDisable");
				}
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
		}

		/// <summary>Deep copy of a tree; references inside the copy point at the copied objects.</summary>
		internal static GameObject Clone(GameObject source)
		{
			var map = new Dictionary<Object, Object>();
			cloning = true;
			GameObject copy = CloneTree(source, source.transform.parent, map);
			cloning = false;
			foreach (Object o in map.Values)
			{
				if (!(o is Component c) || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v is Object u && map.TryGetValue(u, out Object m)) f.SetValue(c, m);
						else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
						{
							Array n = (Array)a.Clone();
							for (int i = 0; i < n.Length; i++)
								if (n.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) n.SetValue(me, i);
							f.SetValue(c, n);
						}
					}
			}
			foreach (Component c in map.Values.OfType<Component>().ToArray()) ComponentAdded(c);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// A source whose name already ends in (Clone) keeps that name here. Unity's
			// Instantiate appends (Clone) again.
			var copy = new GameObject(source.name.EndsWith("(Clone)") || parent != source.transform.parent ? source.name : source.name + "(Clone)");
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.SetActive(source.activeSelf);
			RectTransform from = (RectTransform)source.transform, to = (RectTransform)copy.transform;
			// Only these three values are copied. Unity's Instantiate copies the whole transform,
			// including rotation.
			to.localPosition = from.localPosition; to.localScale = from.localScale; to.sizeDelta = from.sizeDelta;
			to.SetParent(parent);
			foreach (Component c in source.components.Skip(1).Where(x => !x.destroyed))
			{
				// This is a shallow copy of every field. Lists and other references that are not
				// Objects stay shared with the source, and private unserialized fields carry over.
				// Unity's Instantiate copies only serialized fields and gives the copy its own
				// lists.
				Component n = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				foreach (Component c in go.components.ToArray().Reverse()) DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (awoken.Contains(c))
				{
					if (c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Message(c, "OnDisable");
					Message(c, "OnDestroy");
				}
				coroutines.RemoveAll(r => r.owner == c);
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
				awoken.Remove(c); started.Remove(c);
			}
		}

		internal static void RequestLoad(string scene) { pendingScene = scene; }

		internal static string SceneName(int index) { return Scenes[index]; }

		/// <summary>Destroys every object not kept, places the scene's objects, wakes them, then
		/// sends OnLevelWasLoaded to every object. An asynchronous load, as in Unity, destroys the
		/// old scene's objects only after the new ones are awake.</summary>
		public static void LoadScene(string scene, bool async = false)
		{
			if (!Scenes.Contains(scene)) { Debug.LogError("Scene '" + scene + "' couldn't be loaded"); return; }
			GameObject[] old = objects.Where(o => o.transform.parent == null && !o.kept).ToArray();
			if (!async) foreach (GameObject go in old) DestroyNow(go);
			loading = true;
			int before = objects.Count;
			BuildScene?.Invoke(scene);
			SceneBuilt?.Invoke(objects.Skip(before).ToList());
			loading = false;
			LoadedScene = scene;
			Component[] wake = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (Component c in wake) if (!c.destroyed && c.gameObject.activeInHierarchy) Wake(c);
			int level = Scenes.IndexOf(scene);
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy && !old.Contains(go.transform.root.gameObject))
					foreach (Component c in go.components.ToArray()) if (awoken.Contains(c)) Message(c, "OnLevelWasLoaded", level);
			foreach (GameObject go in old) if (!go.kept) DestroyNow(go);
		}

		/// <summary>One frame: Start, Update, coroutines, LateUpdate, then destruction and loads.</summary>
		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			ForEachActive(c =>
			{
				if (started.Add(c)) Message(c, "Start");
			});
			ForEachActive(c => Message(c, "Update"));
			foreach (Coroutine r in coroutines.ToArray()) if (coroutines.Contains(r)) r.Step();
			ForEachActive(c => Message(c, "LateUpdate"));
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingAsync != null && pendingAsync.allowSceneActivation)
			{
				AsyncOperation op = pendingAsync;
				pendingAsync = null;
				LoadScene(op.scene, true);
				op.isDone = true;
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
			}
			Input.EndFrame();
		}

		static void ForEachActive(Action<Component> action)
		{
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (!c.destroyed && awoken.Contains(c) && (!(c is Behaviour b) || b.enabled)) action(c);
		}

		/// <summary>Sends a message to every active component, as Unity does for OnApplicationPause and OnApplicationQuit.</summary>
		public static void Broadcast(string name, params object[] args)
		{
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray()) if (awoken.Contains(c)) Message(c, name, args);
		}
	}
}
