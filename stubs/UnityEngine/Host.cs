// Stand-in for the Unity engine: the host's side, the stand-in's own. It registers the scene
// builders, loads the first scene, holds and releases keys, and steps frames at a fixed 1/60 s as
// the engine's player loop would: Start, Update, Invoke calls, coroutines, then destruction and
// scene loads at the end of the frame. The example and the tests drive the game through it alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float frame_time = 1f / 60f;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> scene_order = new List<string>();
		internal static string scene_name;
		internal static string pending_scene;
		internal static bool has_quit;
		internal static readonly HashSet<KeyCode> keys_held = new HashSet<KeyCode>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int frame;

		/// <summary>Every line the game wrote (logs, sounds played, addresses opened) since Reset.</summary>
		public static readonly List<string> Lines = new List<string>();

		/// <summary>Raised by Reset, so that the other stand-ins start anew too.</summary>
		public static event Action Restarted;

		public static bool Has_Quit
		{
			get { return has_quit; }
		}

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public Object target;
			public float due;
			public float repeat;
			public bool cancelled;
		}

		/// <summary>Registers the builder that makes a scene's objects and sets their fields.</summary>
		public static void Add_Scene(string name, Action build)
		{
			if (!builders.ContainsKey(name))
				scene_order.Add(name);
			builders[name] = build;
		}

		/// <summary>Loads the first scene now: its objects are built and woken, and start on the first frame.</summary>
		public static void Load_First_Scene(string name)
		{
			pending_scene = name;
			End_Frame();
		}

		/// <summary>Starts the process anew: no objects, no saved prefs, time at 0 and timeScale at 1.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component component in go.components)
					component.destroyed = true;
			}
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			invokes.Clear();
			PlayerPrefs.values.Clear();
			keys_held.Clear();
			Lines.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			scene_name = null;
			pending_scene = null;
			has_quit = false;
			frame = 0;
			Random.Seed(1);
			if (Restarted != null)
				Restarted();
		}

		public static void Hold(KeyCode key)
		{
			keys_held.Add(key);
		}

		public static void Release(KeyCode key)
		{
			keys_held.Remove(key);
		}

		/// <summary>Steps frames of 1/60 s; stops early once the game has quit.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames && !has_quit; i++)
				Frame();
		}

		public static void Run(float seconds)
		{
			Step((int)Math.Round(seconds / frame_time));
		}

		internal static void Write(string line)
		{
			Console.WriteLine(line);
			Lines.Add(line);
		}

		static void Frame()
		{
			frame++;
			Time.deltaTime = frame_time * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Behaviour behaviour in Live_Behaviours())
			{
				if (behaviour.live && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (Behaviour behaviour in Live_Behaviours())
			{
				if (behaviour.live && behaviour.started)
					Call(behaviour, "Update");
			}
			foreach (Invocation call in invokes.OrderBy(i => i.due).ToList())
			{
				if (call.cancelled || call.due > Time.time)
					continue;
				if (call.repeat > 0f)
					call.due += call.repeat;
				else
				{
					call.cancelled = true;
					invokes.Remove(call);
				}
				if (call.target != null)
					doomed.Add(call.target);
				else
					Call(call.owner, call.method);
			}
			foreach (Coroutine routine in routines.ToArray())
			{
				if (!routine.stopped && frame >= routine.wake_frame && Time.time >= routine.wake_time)
					Advance(routine);
			}
			End_Frame();
		}

		static void End_Frame()
		{
			while (doomed.Count > 0 || pending_scene != null)
			{
				if (doomed.Count > 0)
				{
					Object[] now = doomed.ToArray();
					doomed.Clear();
					foreach (Object obj in now)
						Destroy_Now(obj);
				}
				else
					Load_Scene();
			}
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then runs
		/// Awake and OnEnable on all its active objects before any Start.</summary>
		static void Load_Scene()
		{
			string name = pending_scene;
			pending_scene = null;
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.kept)
					Destroy_Now(go);
			}
			scene_name = name;
			int first = objects.Count;
			building = true;
			try
			{
				builders[name]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
			{
				if (go.active && !go.destroyed)
					Wake(go);
			}
		}

		internal static IEnumerable<GameObject> Live_Objects()
		{
			return objects.Where(go => go.active && !go.destroyed).ToList();
		}

		static List<Behaviour> Live_Behaviours()
		{
			return objects.SelectMany(go => go.components).OfType<Behaviour>().Where(b => b.live).ToList();
		}

		internal static void Add_Object(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Component_Added(Component component)
		{
			if (!building && component is Behaviour behaviour && component.gameObject.active)
				Wake(behaviour);
		}

		internal static void Wake(GameObject go)
		{
			if (building)
				return;
			foreach (Component component in go.components.ToArray())
			{
				if (component is Behaviour behaviour)
					Wake(behaviour);
			}
		}

		static void Wake(Behaviour behaviour)
		{
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if (behaviour.enabled && !behaviour.live && behaviour.gameObject.active && !behaviour.destroyed)
			{
				behaviour.live = true;
				Call(behaviour, "OnEnable");
			}
		}

		internal static void Sleep(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				if (component is MonoBehaviour script)
					Stop_Routines(script);
				if (component is Behaviour behaviour)
					Disable(behaviour);
			}
		}

		static void Disable(Behaviour behaviour)
		{
			if (!behaviour.live)
				return;
			behaviour.live = false;
			Call(behaviour, "OnDisable");
		}

		internal static void Enabled_Changed(Behaviour behaviour)
		{
			if (!behaviour.awoken || !behaviour.gameObject.active)
				return;
			if (behaviour.enabled)
				Wake(behaviour);
			else
				Disable(behaviour);
		}

		internal static void Destroy_Later(Object obj, float seconds)
		{
			if (!obj)
				return;
			if (seconds <= 0f)
				doomed.Add(obj);
			else
				invokes.Add(new Invocation { target = obj, due = Time.time + seconds });
		}

		static void Destroy_Now(Object obj)
		{
			if (!obj)
				return;
			if (obj is GameObject go)
			{
				if (go.active)
					Sleep(go);
				foreach (Component component in go.components)
					End(component);
				go.destroyed = true;
				objects.Remove(go);
			}
			else
			{
				Component component = (Component)obj;
				if (component is Behaviour behaviour)
					Disable(behaviour);
				End(component);
				component.gameObject.components.Remove(component);
			}
		}

		static void End(Component component)
		{
			component.destroyed = true;
			if (component is MonoBehaviour script)
			{
				Stop_Routines(script);
				invokes.RemoveAll(call => ReferenceEquals(call.owner, script));
			}
		}

		internal static void Add_Invoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + delay, repeat = repeat });
		}

		internal static void Cancel_Invokes(MonoBehaviour owner, string method)
		{
			foreach (Invocation call in invokes.Where(i => ReferenceEquals(i.owner, owner) && i.method == method).ToList())
			{
				call.cancelled = true;
				invokes.Remove(call);
			}
		}

		internal static Coroutine Start_Routine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine, owner = owner };
			routines.Add(coroutine);
			Advance(coroutine);
			return coroutine;
		}

		/// <summary>Runs the routine to its next yield: WaitForSeconds resumes it after that much game
		/// time, anything else on the next frame.</summary>
		static void Advance(Coroutine coroutine)
		{
			if (coroutine.routine.MoveNext())
			{
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				coroutine.wake_time = Time.time + (wait != null ? wait.seconds : 0f);
				coroutine.wake_frame = frame + 1;
			}
			else
				coroutine.stopped = true;
			if (coroutine.stopped)
				routines.Remove(coroutine);
		}

		internal static void Stop_Routines(MonoBehaviour owner)
		{
			foreach (Coroutine coroutine in routines.Where(r => ReferenceEquals(r.owner, owner)).ToList())
			{
				coroutine.stopped = true;
				routines.Remove(coroutine);
			}
		}

		/// <summary>Calls a lifecycle or invoked method by name, as the engine does, private or not.</summary>
		static void Call(Behaviour behaviour, string name)
		{
			MethodInfo method = Find_Method(behaviour.GetType(), name);
			if (method == null)
				return;
			try
			{
				method.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo Find_Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found))
				return found;
			for (Type t = type; found == null && t != typeof(Behaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
			}
			methods[(type, name)] = found;
			return found;
		}
	}
}
