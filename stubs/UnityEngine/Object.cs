// Stand-in for the Unity engine (UnityEngine): a plain replacement that runs the game's scripts
// the way the engine does (lifecycle, frames, coroutines, timers), with only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool _destroyed;

		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a._destroyed;
			bool bNull = (object)b == null || b._destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : (other == null && _destroyed);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Gives only the name, where Unity's ToString adds the object's type in parentheses
			// after it.
			return _name;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj == null)
				return;
			if (t <= 0f)
				Engine.DestroyAtEndOfFrame(obj);
			else
				Engine.Schedule(t, () => DestroyImmediate(obj));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj == null)
				return;
			// A Transform falls through to the last branch and is only marked destroyed while
			// staying on its GameObject; Unity refuses to destroy a Transform and logs an error
			// instead.
			if (obj is GameObject go)
				go.DestroyNow();
			else if (obj is Component c && !(c is Transform))
				c.gameObject.RemoveComponent(c);
			else
				obj._destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
				go.transform.root.gameObject._dontDestroy = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component, such as a Material, gives
			// null here, while Unity's Instantiate clones any Object.
			if (go == null)
				return null;
			GameObject copy = go.Clone(null);
			if (original is Component c)
				return copy.GetComponent(c.GetType());
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }

		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, null, options); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value)
					return;
				_enabled = value;
				if (this is MonoBehaviour mb && _gameObject != null && _gameObject.activeInHierarchy && mb._awoken)
					Engine.CallMessage(mb, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return _enabled && _gameObject != null && _gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken;
		internal bool _started;
		internal readonly List<Coroutine> _coroutines = new List<Coroutine>();
		internal readonly List<Engine.Timer> _invokes = new List<Engine.Timer>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine, null);
			_coroutines.Add(c);
			Engine.StartRoutine(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.CallMessage(this, methodName, value, true) as IEnumerator;
			if (routine == null)
				return null;
			Coroutine c = StartCoroutine(routine);
			c._methodName = methodName;
			return c;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in _coroutines.ToArray())
				if (c._root == routine)
					c.Stop();
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in _coroutines.ToArray())
				if (c._methodName == methodName)
					c.Stop();
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
				routine.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in _coroutines.ToArray())
				c.Stop();
		}

		public void Invoke(string methodName, float time)
		{
			_invokes.Add(Engine.Schedule(this, methodName, time, -1f));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			_invokes.Add(Engine.Schedule(this, methodName, time, repeatRate));
		}

		public void CancelInvoke()
		{
			foreach (Engine.Timer t in _invokes)
				t.cancelled = true;
			_invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Timer t in _invokes.FindAll(t => t.methodName == methodName))
			{
				t.cancelled = true;
				_invokes.Remove(t);
			}
		}

		public bool IsInvoking(string methodName)
		{
			return _invokes.Exists(t => t.methodName == methodName && !t.cancelled);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
