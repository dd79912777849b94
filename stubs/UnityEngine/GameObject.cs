// Stand-in for the Unity engine (UnityEngine): GameObject, its components and their lifecycle.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		readonly List<Component> _components = new List<Component>();
		readonly Transform _transform;
		internal bool _activeSelf = true;
		internal bool _dontDestroy;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			_transform._gameObject = this;
			_components.Add(_transform);
			Engine.Register(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				// A destroyed object reads as inactive here, whereas Unity throws a
				// MissingReferenceException on any property access through a destroyed GameObject.
				if (_destroyed || !_activeSelf)
					return false;
				Transform parent = _transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		internal IEnumerable<Component> Components { get { return _components.ToArray(); } }

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			_activeSelf = value;
			bool isActive = activeInHierarchy;
			if (wasActive != isActive)
				ActiveChanged(isActive);
		}

		// Awake and OnEnable (or OnDisable, and the end of coroutines) down the hierarchy.
		internal void ActiveChanged(bool isActive)
		{
			foreach (Component c in Components)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb._destroyed)
					continue;
				if (isActive)
					Engine.Activate(mb);
				else
				{
					mb.StopAllCoroutines();
					if (mb._awoken && mb.enabled)
						Engine.CallMessage(mb, "OnDisable");
				}
			}
			foreach (Transform child in _transform.Children)
				if (child.gameObject._activeSelf)
					child.gameObject.ActiveChanged(isActive);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c._gameObject = this;
			// The component's name is copied only once, at creation, so renaming the GameObject
			// later leaves it stale; in Unity a component's name always reads and writes its
			// GameObject's name.
			c.name = name;
			_components.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy)
				Engine.Activate(mb);
			return c;
		}

		internal void RemoveComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				mb.StopAllCoroutines();
				mb.CancelInvoke();
				if (mb._awoken)
				{
					if (mb.enabled && activeInHierarchy)
						Engine.CallMessage(mb, "OnDisable");
					Engine.CallMessage(mb, "OnDestroy");
				}
			}
			c._destroyed = true;
			_components.Remove(c);
		}

		internal void DestroyNow()
		{
			if (_destroyed)
				return;
			foreach (Transform child in _transform.Children)
				child.gameObject.DestroyNow();
			foreach (Component c in Components)
				if (!(c is Transform))
					RemoveComponent(c);
			_transform.SetParent(null);
			_destroyed = true;
			_transform._destroyed = true;
			Engine.Unregister(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in _components)
				if (c is T t)
					return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in _components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in _components)
				if (c is T t)
					list.Add(t);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>(false);
			return found.Length > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			list.AddRange(GetComponents<T>());
			foreach (Transform child in _transform.Children)
				child.gameObject.Collect(list, includeInactive);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in Components)
			{
				if (c is MonoBehaviour mb && Engine.HasMethod(mb, methodName))
				{
					Engine.CallMessage(mb, methodName, value, true);
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError(string.Format("SendMessage {0} has no receiver!", methodName));
		}

		public static GameObject Find(string name)
		{
			return Engine.Find(name);
		}

		// A copy of this object and everything under it. The copies' fields that point into the
		// original point at the matching part of the copy, as Unity remaps a prefab's references.
		internal GameObject Clone(Transform parent)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Copy(parent, map);
			foreach (Object c in map.Values)
				if (c is Component cc && !(c is Transform))
					Remap(cc, map);
			if (parent == null && copy.activeInHierarchy)
				copy.ActiveChanged(true);
			return copy;
		}

		GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			// Every copy, the root included, keeps the original's name here, while Unity's
			// Instantiate appends "(Clone)" to the name of the new root object.
			GameObject copy = new GameObject(name);
			map[this] = copy;
			map[_transform] = copy._transform;
			copy.layer = layer;
			copy.tag = tag;
			copy._activeSelf = _activeSelf;
			copy._transform.SetParent(parent, false);
			copy._transform.localPosition = _transform.localPosition;
			copy._transform.localRotation = _transform.localRotation;
			copy._transform.localScale = _transform.localScale;
			foreach (Component c in _components)
			{
				if (c is Transform)
					continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				foreach (System.Reflection.FieldInfo f in Engine.Fields(c.GetType()))
					f.SetValue(cc, f.GetValue(c));
				cc._gameObject = copy;
				cc.name = copy.name;
				if (c is Behaviour b)
					((Behaviour)cc).enabled = b.enabled;
				copy._components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in _transform.Children)
				child.gameObject.Copy(copy._transform, map);
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			foreach (System.Reflection.FieldInfo f in Engine.Fields(c.GetType()))
			{
				object value = f.GetValue(c);
				if (value is Object o && map.TryGetValue(o, out Object to))
					f.SetValue(c, to);
				else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
				{
					Array own = (Array)array.Clone();
					for (int i = 0; i < own.Length; ++i)
						if (own.GetValue(i) is Object e && map.TryGetValue(e, out Object te))
							own.SetValue(te, i);
					f.SetValue(c, own);
				}
			}
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}
}
