// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Objects live in the world that Player runs; messages are found by name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool _destroyed;
		private string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static Object Instantiate(Object original) { return Player.Instantiate(original); }
		public static void Destroy(Object obj) { Player.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target) { Player.Keep(target); }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool _aNull = ReferenceEquals(a, null) || a._destroyed;
			bool _bNull = ReferenceEquals(b, null) || b._destroyed;
			if (_aNull || _bNull) return _aNull && _bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true;
		internal bool _isAsset;
		internal bool _keep;
		private readonly Transform _transform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, Player._buildingAsset) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			_isAsset = asset;
			_transform = new Transform();
			Attach(_transform);
			if (!asset) Player.Register(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }
		public bool activeInHierarchy
		{
			get { return _activeSelf && !_destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity, which calls OnDisable on the
		/// object's enabled behaviours; only activation wakes anything.
		/// </summary>
		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			_activeSelf = value;
			if (value && activeInHierarchy) Player.Activated(this);
		}

		public static GameObject Find(string name) { return Player.Find(name); }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component _c in _components)
			{
				if (_c is T && !_c._destroyed) return (T)_c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T _c = new T();
			Attach(_c);
			// While a scene is built, this holds back Awake and OnEnable until the whole scene
			// exists, unlike Unity, where AddComponent on an active object calls Awake at once.
			if (!_isAsset && activeInHierarchy && !Player._loading) Player.Wake(_c);
			return _c;
		}

		internal void Attach(Component c)
		{
			c._gameObject = this;
			_components.Add(c);
		}

		public void SendMessage(string methodName) { Player.Send(this, methodName, false, null, true); }
		public void SendMessage(string methodName, object value) { Player.Send(this, methodName, true, value, true); }
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		internal bool _awake;

		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return _gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }

		// Called when the component becomes active and enabled in the world.
		internal virtual void Enabled() { }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				// Switching a behaviour off calls no OnDisable here, unlike Unity.
				if (_enabled == value) return;
				_enabled = value;
				if (value && _awake && _gameObject.activeInHierarchy) Enabled();
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }

		internal override void Enabled() { Player.Call(this, "OnEnable"); }
	}

	public sealed class Coroutine
	{
		internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		internal MonoBehaviour _owner;
		internal double _wakeTime;
		internal int _wakeFrame;
		internal AsyncOperation _operation;
		internal bool _done;
	}

	public class Transform : Component
	{
		private Vector3 _localPosition;
		private Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }

		public Vector3 position
		{
			// The world position is the sum of local positions up the chain, ignoring the parents'
			// rotation and scale, unlike Unity.
			get { return _parent == null ? _localPosition : _parent.position + _localPosition; }
			set { _localPosition = _parent == null ? value : value - _parent.position; }
		}

		// Keeps the world position, as setting the parent does in Unity.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 _world = position;
				bool _wasActive = gameObject.activeInHierarchy;
				if (_parent != null) _parent._children.Remove(this);
				_parent = value;
				if (_parent != null) _parent._children.Add(this);
				position = _world;
				if (!_wasActive && gameObject.activeInHierarchy) Player.Activated(gameObject);
			}
		}

		internal void SetParentLocal(Transform p)
		{
			_parent = p;
			p._children.Add(this);
		}

		public void Translate(Vector3 translation) { _localPosition = _localPosition + translation; }

		// Turns about the vertical axis to face the target.
		public void LookAt(Transform target)
		{
			Vector3 _d = target.position - position;
			// Only the yaw is set, unlike Unity's LookAt, which also tilts towards the target.
			eulerAngles = new Vector3(0, (float)(System.Math.Atan2(_d.x, _d.z) * 180 / System.Math.PI), 0);
		}
	}
}
