// Stand-in for the Unity engine (UnityEngine): the engine's part of running scripts. The host
// (example/ or a test) calls Engine.Frame() for each frame; the scripts see Time advance,
// Start before the first Update, coroutines, Invoke timers and destruction at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer
		{
			public float due;
			public float repeat;
			public MonoBehaviour target;
			public string methodName;
			public Action action;
			public bool cancelled;
		}

		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<Coroutine> _routines = new List<Coroutine>();
		static readonly List<Timer> _timers = new List<Timer>();
		static readonly List<Object> _toDestroy = new List<Object>();
		const BindingFlags kMethodFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>The scene that Application.LoadLevel asked for, for the host to load.</summary>
		public static string RequestedLevel;
		static AsyncOperation _levelLoad;

		public static void Register(GameObject go)
		{
			_objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			_objects.Remove(go);
		}

		internal static GameObject Find(string name)
		{
			// Matches the whole name only. A name with slashes is not read as a hierarchy path in
			// this stub, unlike Unity, where GameObject.Find does read it that way.
			return _objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>Every live root object, as the scene holds them.</summary>
		public static GameObject[] Roots
		{
			get { return _objects.FindAll(go => go.transform.parent == null).ToArray(); }
		}

		/// <summary>Destroys every object that was not kept with DontDestroyOnLoad: the scene ends.</summary>
		public static void UnloadScene()
		{
			foreach (GameObject go in Roots)
				if (!go._dontDestroy)
					go.DestroyNow();
		}

		internal static AsyncOperation RequestLevel(string name)
		{
			RequestedLevel = name;
			_levelLoad = new AsyncOperation { isDone = false, progress = 0f };
			return _levelLoad;
		}

		/// <summary>The host has built the requested scene: the load is done.</summary>
		public static void LevelLoaded()
		{
			Application.loadedLevelName = RequestedLevel;
			RequestedLevel = null;
			_levelLoad.isDone = true;
			_levelLoad.progress = 1f;
		}

		/// <summary>
		/// Takes go and everything under it out of the scene: a prefab, an asset that is never woken
		/// and that Instantiate copies.
		/// </summary>
		public static void MakePrefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
				_objects.Remove(t.gameObject);
			go._activeSelf = true;
		}

		/// <summary>Clears everything: a new run.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Roots)
				go.DestroyNow();
			_objects.Clear();
			_routines.Clear();
			_timers.Clear();
			_toDestroy.Clear();
			RequestedLevel = null;
			Time.Reset();
			PlayerPrefs.DeleteAll();
		}

		internal static void Activate(MonoBehaviour mb)
		{
			if (!mb._awoken)
			{
				mb._awoken = true;
				CallMessage(mb, "Awake");
			}
			if (mb.enabled && !mb._destroyed && mb.gameObject.activeInHierarchy)
				CallMessage(mb, "OnEnable");
		}

		/// <summary>Runs one frame of deltaTime seconds.</summary>
		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);

			foreach (MonoBehaviour mb in LiveBehaviours())
			{
				if (!mb._started && IsRunning(mb))
				{
					mb._started = true;
					object result = CallMessage(mb, "Start");
					if (result is IEnumerator routine)
						mb.StartCoroutine(routine);
				}
			}
			// Unity runs FixedUpdate on a fixed timestep, so it may be called zero or several
			// times in one frame. This stub calls it exactly once per frame, before Update,
			// whatever deltaTime is.
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb._started && IsRunning(mb))
					CallMessage(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb._started && IsRunning(mb))
					CallMessage(mb, "Update");

			ResumeRoutines(false);
			RunTimers();
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb._started && IsRunning(mb))
					CallMessage(mb, "LateUpdate");
			ResumeRoutines(true);

			foreach (Object obj in _toDestroy.ToArray())
				Object.DestroyImmediate(obj);
			_toDestroy.Clear();
		}

		static bool IsRunning(MonoBehaviour mb)
		{
			return !mb._destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in _objects.ToArray())
				foreach (Component c in go.Components)
					if (c is MonoBehaviour mb)
						list.Add(mb);
			return list;
		}

		internal static void DestroyAtEndOfFrame(Object obj)
		{
			if (!_toDestroy.Contains(obj))
				_toDestroy.Add(obj);
		}

		internal static void StartRoutine(Coroutine c)
		{
			_routines.Add(c);
			c.Step();
		}

		static void ResumeRoutines(bool endOfFrame)
		{
			foreach (Coroutine c in _routines.ToArray())
			{
				if (c.done)
				{
					_routines.Remove(c);
					continue;
				}
				if (c.Ready(endOfFrame))
					c.Step();
				if (c.done)
					_routines.Remove(c);
			}
		}

		internal static Timer Schedule(MonoBehaviour target, string methodName, float delay, float repeat)
		{
			Timer t = new Timer { due = Time.time + delay, repeat = repeat, target = target, methodName = methodName };
			_timers.Add(t);
			return t;
		}

		internal static void Schedule(float delay, Action action)
		{
			_timers.Add(new Timer { due = Time.time + delay, repeat = -1f, action = action });
		}

		static void RunTimers()
		{
			foreach (Timer t in _timers.ToArray())
			{
				if (t.cancelled || (t.target != null && t.target._destroyed))
				{
					_timers.Remove(t);
					continue;
				}
				if (Time.time < t.due)
					continue;
				if (t.target != null && !t.target.gameObject.activeInHierarchy)
					continue;
				if (t.repeat > 0f)
					t.due += t.repeat;
				else
				{
					_timers.Remove(t);
					if (t.target != null)
						t.target._invokes.Remove(t);
				}
				if (t.action != null)
					t.action();
				else
					CallMessage(t.target, t.methodName);
			}
		}

		// By-name calls, as the engine makes them: private methods too, up the class hierarchy.
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(kMethodFlags))
					if (m.Name == name && m.GetParameters().Length == argCount)
						return m;
			}
			return null;
		}

		internal static bool HasMethod(MonoBehaviour mb, string name)
		{
			return FindMethod(mb.GetType(), name, 0) != null || FindMethod(mb.GetType(), name, 1) != null;
		}

		internal static object CallMessage(MonoBehaviour mb, string name)
		{
			return CallMessage(mb, name, null, false);
		}

		internal static object CallMessage(MonoBehaviour mb, string name, object value, bool withValue)
		{
			MethodInfo m = withValue && value != null ? FindMethod(mb.GetType(), name, 1) : null;
			if (m == null)
				m = FindMethod(mb.GetType(), name, 0);
			if (m == null && withValue)
				m = FindMethod(mb.GetType(), name, 1);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		// The component's own fields, not the engine's state of every component.
		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float _seconds;

		public WaitForSeconds(float seconds)
		{
			_seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour _owner;
		internal readonly IEnumerator _root;
		internal string _methodName;
		readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		object _wait;
		float _resumeAt;
		int _frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			_owner = owner;
			_root = routine;
			_methodName = methodName;
			_stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			_owner._coroutines.Remove(this);
		}

		internal bool Ready(bool endOfFrame)
		{
			if (done || _owner._destroyed)
				return false;
			object w = _wait;
			if (w is WaitForEndOfFrame)
				return endOfFrame;
			if (endOfFrame || _frame == Time.frameCount)
				return false;
			if (w is WaitForSeconds)
				return Time.time >= _resumeAt;
			if (w is Coroutine c)
				return c.done;
			if (w is WWW www)
				return www.isDone;
			if (w is AsyncOperation op)
				return op.isDone;
			return true;
		}

		internal void Step()
		{
			_frame = Time.frameCount;
			while (!done)
			{
				if (_owner._destroyed)
				{
					Stop();
					return;
				}
				IEnumerator top = _stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (!more)
				{
					_stack.Pop();
					if (_stack.Count == 0)
					{
						Stop();
						return;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					_stack.Push(nested);
					continue;
				}
				_wait = current;
				if (current is WaitForSeconds ws)
					_resumeAt = Time.time + ws._seconds;
				return;
			}
		}
	}
}
