// Stand-in for the Unity engine's player loop: the loaded scene's objects, scene loading by build
// order, frames of fixed 0.02 s steps with the script life cycle (Awake, Start, FixedUpdate,
// Update), Invoke and coroutines. The scene builders are registered by the host, which also runs
// the frames; nothing here is part of the engine's own API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const double FrameTime = 0.02;

		class Invocation { public MonoBehaviour target; public MethodInfo method; public double due; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Coroutine co, IEnumerator routine)> coroutines = new List<(Coroutine, IEnumerator)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly HashSet<string> reported = new HashSet<string>();
		static bool building;
		static int pendingLoad = -1;
		static double fixedTime;
		static long frame;

		public static double GameTime { get; private set; }
		public static double RealTime { get; private set; }
		public static int LoadedLevel { get; private set; } = -1;
		public static string SceneName { get { return LoadedLevel < 0 ? "" : scenes[LoadedLevel].name; } }
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		public static IDictionary<string, int> Prefs { get { return PlayerPrefs.ints; } }

		public static void RegisterScene(string name, Action build) { scenes.Add((name, build)); }

		public static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

		// Takes the object and its children out of the scene: it is kept only as the original
		// that Instantiate copies.
		public static void MakePrefab(GameObject go)
		{
			objects.Remove(go);
			for (int i = 0; i < go.transform.childCount; i++) MakePrefab(go.transform.GetChild(i).gameObject);
		}

		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void RequestLoad(int index)
		{
			if (index < 0 || index >= scenes.Count) { Debug.Log("Scene couldn't be loaded: " + index); return; }
			pendingLoad = index;
		}

		// Unloads the scene and builds the requested one, if a load is pending.
		public static void ApplyLoad()
		{
			if (pendingLoad < 0) return;
			int index = pendingLoad;
			pendingLoad = -1;
			foreach (GameObject go in Roots()) MarkDestroyed(go);
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			reported.Clear();
			LoadedLevel = index;
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			Console.WriteLine("scene: " + scenes[index].name);
			foreach (GameObject go in Roots()) Awaken(go);
		}

		public static void Frame()
		{
			frame++;
			StartPending();
			Input.down.Clear();
			Input.down.UnionWith(Input.pressed);
			Input.pressed.Clear();
			double dt = FrameTime * Time.timeScale;
			Time.deltaTime = (float)dt;
			GameTime += dt;
			RealTime += FrameTime;
			fixedTime += dt;
			while (fixedTime >= FrameTime - 1e-9)
			{
				fixedTime -= FrameTime;
				ForEachLive("FixedUpdate");
			}
			ForEachLive("Update");
			foreach (var entry in coroutines.ToList())
			{
				if (!coroutines.Contains(entry)) continue;
				if (!entry.co.owner.gameObject.activeInHierarchy) { coroutines.Remove(entry); continue; }
				if (GameTime + 1e-5 >= entry.co.resumeAt && frame >= entry.co.resumeFrame)
				{
					coroutines.Remove(entry);
					Step(entry.co, entry.routine);
				}
			}
			foreach (Invocation inv in invokes.Where(i => GameTime + 1e-5 >= i.due).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Remove(inv)) continue;
				Call(inv.target, inv.method);
			}
			ApplyLoad();
		}

		// Start for every script that is active and enabled and has not started yet.
		public static void StartPending()
		{
			foreach (Behaviour b in LiveBehaviours())
			{
				if (b.started || !b.enabled || b.destroyed || !b.gameObject.activeInHierarchy) continue;
				b.started = true;
				Call(b, Method(b.GetType(), "Start"));
			}
		}

		// Objects without a parent: walking them and their children reaches each object once.
		static List<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToList(); }

		static IEnumerable<Behaviour> LiveBehaviours()
		{
			return objects.ToList().SelectMany(go => go.components.OfType<Behaviour>().ToList());
		}

		static void ForEachLive(string name)
		{
			foreach (Behaviour b in LiveBehaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, Method(b.GetType(), name));
		}

		// Awake for the scripts of an active object and its children that have not had it.
		internal static void Awaken(GameObject go)
		{
			if (building || !go.activeInHierarchy || !objects.Contains(go)) return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (b.awoken) continue;
				b.awoken = true;
				Call(b, Method(b.GetType(), "Awake"));
			}
			for (int i = 0; i < go.transform.childCount; i++) Awaken(go.transform.GetChild(i).gameObject);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.transform.parent != null) go.transform.SetParent(null);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			for (int i = 0; i < go.transform.childCount; i++) MarkDestroyed(go.transform.GetChild(i).gameObject);
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				invokes.RemoveAll(i => i.target == (object)c);
				coroutines.RemoveAll(e => e.co.owner == (object)c);
			}
		}

		internal static void StopInactiveCoroutines()
		{
			coroutines.RemoveAll(e => !e.co.owner.gameObject.activeInHierarchy);
		}

		internal static void AddInvoke(MonoBehaviour target, string name, float delay)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) { Debug.Log("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called."); return; }
			invokes.Add(new Invocation { target = target, method = m, due = GameTime + delay });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner };
			Step(co, routine);
			return co;
		}

		// Runs a coroutine to its next yield and files it to resume after the wait it asks for.
		static void Step(Coroutine co, IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Report(e, co.owner.GetType().Name + " coroutine");
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			co.resumeAt = wait == null ? 0 : GameTime + wait.seconds;
			co.resumeFrame = wait == null ? frame + 1 : 0;
			coroutines.Add((co, routine));
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a script's method; an exception it throws is printed and play goes on.
		public static void Call(object target, MethodInfo method, params object[] args)
		{
			if (method == null) return;
			try { method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, target.GetType().Name + "." + method.Name); }
		}

		// Sends a message (a contact, a pointer event) to every script on the object, disabled
		// ones included.
		public static void Send(GameObject go, string name, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x =>
					x.Name == name && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg));
				if (!b.destroyed) Call(b, m, arg);
			}
		}

		// Each distinct error is printed once a scene, as the engine's console collapses repeats.
		static void Report(Exception e, string where)
		{
			string line = e.GetType().Name + ": " + e.Message + " (in " + where + ")";
			if (reported.Add(line)) Console.WriteLine(line);
		}

		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && (t != typeof(Behaviour) || f.Name == "enabled")) yield return f;
		}

		internal static void CopyFields(Component from, Component to)
		{
			foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, f.GetValue(from));
		}

		// Points a copy's references into the copied hierarchy at their copies, as Instantiate does.
		internal static void RemapFields(Component copy, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(copy.GetType()))
			{
				var value = f.GetValue(copy) as Object;
				Object mapped;
				if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) f.SetValue(copy, mapped);
			}
		}
	}
}
