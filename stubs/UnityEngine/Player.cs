// Stand-in for the Unity player itself: it holds the loaded scene's objects, builds registered
// scenes, runs the frame loop in simulated time with coroutines, messages and GUI, and takes the
// player's input (clicks, GUI buttons, focus). Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		/// <summary>
		/// Each frame moves Player.Time on by this fixed step, however long it really took, unlike
		/// Unity, where Time.deltaTime is the measured frame time.
		/// </summary>
		public const float FrameTime = 0.02f;

		// Where PlayerPrefs are kept between starts.
		public static string PrefsFile = "PlayerPrefs.json";
		// Printed lines (Debug.Log, opened addresses, errors) go to the console while this is on.
		public static bool Echo = true;
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static bool Quitting;
		public static string SceneName;
		public static double Time;
		// Which objects are the world (units, backgrounds ...), by name: the scene says.
		public static Predicate<string> World = name => false;

		private static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
		private static readonly List<GameObject> _objects = new List<GameObject>();
		private static readonly List<Coroutine> _routines = new List<Coroutine>();
		private static readonly List<Object> _toDestroy = new List<Object>();
		private static readonly List<string> _guiLines = new List<string>();
		private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
		private static string _pendingScene;
		private static AsyncOperation _pendingOperation;
		private static string _pressed;
		private static int _frame;
		internal static bool _loading;
		internal static bool _buildingAsset;

		public static void RegisterScene(string name, Action build) { _scenes[name] = build; }

		// Builds objects that are not in the scene, as prefabs are, for the scene to hand out.
		public static GameObject Prefab(string name)
		{
			_buildingAsset = true;
			try { return new GameObject(name); }
			finally { _buildingAsset = false; }
		}

		// A new start of the program: everything goes, the saved prefs are read again.
		public static void Launch(string scene)
		{
			foreach (GameObject _go in _objects.ToList()) DestroyNow(_go);
			_routines.Clear();
			_toDestroy.Clear();
			Errors.Clear();
			Quitting = false;
			_pendingScene = null;
			_pressed = null;
			Time = 0;
			PlayerPrefs.Load();
			LoadScene(scene);
			Frame();
		}

		public static void Wait(float seconds)
		{
			double _end = Time + seconds - 1e-6;
			do { Frame(); } while (Time < _end && !Quitting);
		}

		public static bool Click(string name)
		{
			GameObject _go = Find(name);
			BoxCollider _collider = _go == null ? null : _go.GetComponent<BoxCollider>();
			// A click finds its object by name and needs an enabled BoxCollider within the 800
			// bounds, then sends OnMouseDown and OnClick directly; Unity instead finds the object
			// under the pointer with a raycast from the camera.
			if (_collider == null || !_collider.enabled || !OnScreen(_go))
			{
				Error("Nothing to click named " + name);
				return false;
			}
			Send(_go, "OnMouseDown", false, null, false);
			Send(_go, "OnClick", false, null, false);
			return true;
		}

		// The GUI button with this caption is pressed in the next frame's OnGUI.
		public static void Press(string caption) { _pressed = caption; }

		public static void Focus(bool focus)
		{
			foreach (GameObject _go in _objects.ToList())
			{
				if (_go.activeInHierarchy) Send(_go, "OnApplicationFocus", true, focus, false);
			}
		}

		// The scripts hide their UI by moving it: 800 or more from the centre on x or y is off the screen.
		private static bool OnScreen(GameObject go)
		{
			Vector3 _p = go.transform.position;
			return Math.Abs(_p.x) < 800 && Math.Abs(_p.y) < 800;
		}

		// The screen: labels, texts, sprites, the world, GUI, sounds playing and what can be clicked.
		public static string Show()
		{
			List<string> _lines = new List<string>();
			List<string> _clicks = new List<string>();
			List<GameObject> _world = new List<GameObject>();
			foreach (GameObject _go in _objects)
			{
				if (!_go.activeInHierarchy || !OnScreen(_go)) continue;
				string _path = _go.transform.parent == null ? _go.name : _go.transform.parent.name + "/" + _go.name;
				if (World(_go.name)) _world.Add(_go);
				foreach (Component _c in _go._components)
				{
					if (_c is UILabel) _lines.Add("label " + _path + ": " + ((UILabel)_c).text);
					else if (_c is UISprite) _lines.Add("sprite " + _path + Sprite((UISprite)_c));
					else if (_c is TextMesh) _lines.Add("text " + _path + ": " + ((TextMesh)_c).text);
					else if (_c is AudioSource && ((AudioSource)_c).isPlaying) _lines.Add("sound " + _go.name + ": " + ((AudioSource)_c).clip.name);
					else if (_c is BoxCollider && ((BoxCollider)_c).enabled) _clicks.Add(_go.name);
				}
			}
			foreach (IGrouping<string, GameObject> _g in _world.GroupBy(w => w.name))
			{
				Vector3 _p = _g.First().transform.position;
				_lines.Add("world " + _g.Key + (_g.Count() > 1 ? " (x" + _g.Count() + ")" : " at " + Number(_p.x) + ", " + Number(_p.y) + ", " + Number(_p.z)));
			}
			_lines.AddRange(_guiLines);
			StringBuilder _sb = new StringBuilder();
			_sb.AppendLine("[" + SceneName + "] " + Time.ToString("0.00") + "s");
			// Many copies of one effect show as one line with a count.
			foreach (IGrouping<string, string> _g in _lines.GroupBy(l => l.Replace("\n", " / ")))
			{
				_sb.AppendLine(_g.Count() > 1 ? _g.Key + " (x" + _g.Count() + ")" : _g.Key);
			}
			_sb.AppendLine("click: " + string.Join(", ", _clicks.Distinct()));
			return _sb.ToString();
		}

		// Its sprite name when set, its colour when not white, its fill when below 1.
		private static string Sprite(UISprite sprite)
		{
			Color _c = sprite.color;
			string _line = sprite.spriteName == null ? string.Empty : " " + sprite.spriteName;
			if (_c.r != 1 || _c.g != 1 || _c.b != 1) _line += " colour " + Number(_c.r) + " " + Number(_c.g) + " " + Number(_c.b);
			if (sprite.fillAmount < 1) _line += " fill " + sprite.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
			return _line.Length == 0 ? string.Empty : ":" + _line;
		}

		private static string Number(float value) { return value.ToString("0.0", CultureInfo.InvariantCulture); }

		public static void Print(string line)
		{
			Log.Add(line);
			if (Echo) Console.WriteLine(line);
		}

		internal static void Error(string line)
		{
			Errors.Add(line);
			Print("Error: " + line);
		}

		// One frame: Start, Update, coroutines, OnGUI, destruction, then a scene load asked for in
		// it, so the next frame and the player's input find the new scene.
		public static void Frame()
		{
			_frame++;
			Time += FrameTime;
			List<MonoBehaviour> _all = Behaviours();
			foreach (MonoBehaviour _b in _all)
			{
				if (Live(_b) && !_b._started)
				{
					_b._started = true;
					Call(_b, "Start");
				}
			}
			foreach (MonoBehaviour _b in _all)
			{
				if (Live(_b) && _b._started) Call(_b, "Update");
			}
			foreach (Coroutine _r in _routines.ToList())
			{
				if (_r._done) continue;
				if (_r._owner._destroyed || !_r._owner.gameObject.activeInHierarchy) { _r._done = true; continue; }
				bool _due = _r._operation != null ? _r._operation.isDone : _frame >= _r._wakeFrame && Time >= _r._wakeTime - 1e-6;
				if (_due) Step(_r);
			}
			_routines.RemoveAll(r => r._done);
			_guiLines.Clear();
			foreach (MonoBehaviour _b in Behaviours())
			{
				// OnGUI runs once per frame here, while Unity calls it several times per frame,
				// once for each GUI event.
				if (Live(_b) && _b._started) Call(_b, "OnGUI");
			}
			if (_pressed != null) Error("No GUI button " + _pressed);
			_pressed = null;
			foreach (Object _o in _toDestroy.ToList()) DestroyNow(_o);
			_toDestroy.Clear();
			if (_pendingScene != null)
			{
				string _scene = _pendingScene;
				_pendingScene = null;
				foreach (GameObject _go in _objects.ToList())
				{
					if (!Root(_go)._keep) DestroyNow(_go);
				}
				LoadScene(_scene);
				if (_pendingOperation != null) _pendingOperation.isDone = true;
				_pendingOperation = null;
			}
		}

		internal static void GuiLine(string line) { _guiLines.Add(line); }

		internal static bool GuiPressed(string caption)
		{
			if (_pressed != caption) return false;
			_pressed = null;
			return true;
		}

		internal static void RequestLoad(string scene, AsyncOperation operation)
		{
			_pendingScene = scene;
			_pendingOperation = operation;
		}

		private static void LoadScene(string scene)
		{
			Action _build;
			if (!_scenes.TryGetValue(scene, out _build)) throw new ArgumentException("No scene named " + scene);
			SceneName = scene;
			List<GameObject> _before = _objects.ToList();
			_loading = true;
			try { _build(); }
			finally { _loading = false; }
			// Awake once all the scene's objects exist.
			foreach (GameObject _go in _objects.Except(_before).ToList())
			{
				if (_go.activeInHierarchy) WakeObject(_go);
			}
		}

		internal static void Register(GameObject go) { _objects.Add(go); }

		internal static GameObject Find(string name)
		{
			foreach (GameObject _go in _objects)
			{
				// Only a whole name matches, unlike Unity's GameObject.Find, which also takes a
				// slash-separated path through the hierarchy.
				if (_go.name == name && _go.activeInHierarchy) return _go;
			}
			return null;
		}

		private static GameObject Root(GameObject go)
		{
			Transform _t = go.transform;
			while (_t.parent != null) _t = _t.parent;
			return _t.gameObject;
		}

		private static bool Live(MonoBehaviour b)
		{
			return !b._destroyed && b._enabled && b.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> _list = new List<MonoBehaviour>();
			foreach (GameObject _go in _objects)
			{
				if (!_go.activeInHierarchy) continue;
				foreach (Component _c in _go._components)
				{
					if (_c is MonoBehaviour) _list.Add((MonoBehaviour)_c);
				}
			}
			return _list;
		}

		// An object (and its children) became active in the hierarchy.
		internal static void Activated(GameObject go)
		{
			if (go._isAsset || _loading) return;
			WakeObject(go);
			foreach (Transform _child in go.transform._children.ToList())
			{
				if (_child.gameObject.activeInHierarchy) Activated(_child.gameObject);
			}
		}

		private static void WakeObject(GameObject go)
		{
			foreach (Component _c in go._components.ToList()) Wake(_c);
		}

		// Awake the first time the component is active, then OnEnable (or its like) when enabled.
		internal static void Wake(Component c)
		{
			if (!c._awake)
			{
				c._awake = true;
				if (c is MonoBehaviour) Call(c, "Awake");
			}
			if (!(c is Behaviour) || ((Behaviour)c)._enabled) c.Enabled();
		}

		internal static void Keep(Object target)
		{
			GameObject _go = target is Component ? ((Component)target).gameObject : (GameObject)target;
			Root(_go)._keep = true;
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null)) _toDestroy.Add(obj);
		}

		private static void DestroyNow(Object obj)
		{
			if (obj._destroyed) return;
			GameObject _go = obj as GameObject;
			if (_go == null)
			{
				Component _c = (Component)obj;
				if (_c is MonoBehaviour && _c._awake) Call(_c, "OnDestroy");
				_c._destroyed = true;
				_c.gameObject._components.Remove(_c);
				return;
			}
			foreach (Transform _child in _go.transform._children.ToList()) DestroyNow(_child.gameObject);
			foreach (Component _c in _go._components)
			{
				// No OnDisable comes before OnDestroy here, unlike Unity.
				if (_c is MonoBehaviour && _c._awake) Call(_c, "OnDestroy");
				_c._destroyed = true;
			}
			_go._destroyed = true;
			if (_go.transform.parent != null) _go.transform.parent._children.Remove(_go.transform);
			_objects.Remove(_go);
		}

		// Clones the object with its children and components; references inside the clone are
		// pointed at the clone's own parts.
		internal static Object Instantiate(Object original)
		{
			GameObject _src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> _map = new Dictionary<Object, Object>();
			List<GameObject> _made = new List<GameObject>();
			GameObject _root = CloneTree(_src, _map, _made);
			_root.name = _src.name + "(Clone)";
			_root.transform.localPosition = _src.transform.position;
			foreach (KeyValuePair<Object, Object> _pair in _map.ToList())
			{
				if (_pair.Key is Component && !(_pair.Key is Transform)) CopyFields(_pair.Key, _pair.Value, _map);
			}
			foreach (GameObject _go in _made) Register(_go);
			if (_root.activeInHierarchy) Activated(_root);
			return _map[original];
		}

		private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject _go = new GameObject(src.name, true);
			_go._isAsset = false;
			_go._activeSelf = src._activeSelf;
			_go.tag = src.tag;
			_go.transform.localPosition = src.transform.localPosition;
			_go.transform.localScale = src.transform.localScale;
			_go.transform.eulerAngles = src.transform.eulerAngles;
			map[src] = _go;
			map[src.transform] = _go.transform;
			made.Add(_go);
			foreach (Component _c in src._components)
			{
				if (_c is Transform) continue;
				Component _copy = (Component)Activator.CreateInstance(_c.GetType(), true);
				if (_c is Behaviour) ((Behaviour)_copy)._enabled = ((Behaviour)_c)._enabled;
				_go.Attach(_copy);
				map[_c] = _copy;
			}
			foreach (Transform _child in src.transform._children)
			{
				GameObject _childCopy = CloneTree(_child.gameObject, map, made);
				_childCopy.transform.SetParentLocal(_go.transform);
			}
			return _go;
		}

		// Copies the fields Unity would serialize: public ones of plain, struct, object or array type.
		private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo _f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Public List fields, structs other than Vector3 and Color, and private fields
				// marked SerializeField keep the values the constructor gave them in the clone,
				// whereas Unity's Instantiate copies them.
				if (_f.IsInitOnly || !Serialized(_f.FieldType)) continue;
				_f.SetValue(to, CopyValue(_f.GetValue(from), map));
			}
		}

		private static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector3) || t == typeof(Color) || typeof(Object).IsAssignableFrom(t);
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Array _array = value as Array;
			if (_array != null)
			{
				Array _copy = (Array)_array.Clone();
				for (int _i = 0; _i < _copy.Length; _i++) _copy.SetValue(CopyValue(_array.GetValue(_i), map), _i);
				return _copy;
			}
			Object _o = value as Object;
			Object _mapped;
			if (!ReferenceEquals(_o, null) && map.TryGetValue(_o, out _mapped)) return _mapped;
			return value;
		}

		// Messages: every MonoBehaviour of the object that has the method, private ones included.
		internal static void Send(GameObject go, string methodName, bool hasArg, object arg, bool requireReceiver)
		{
			bool _received = false;
			if (go.activeInHierarchy)
			{
				foreach (Component _c in go._components.ToList())
				{
					if (_c is MonoBehaviour && Invoke((MonoBehaviour)_c, methodName, hasArg, arg)) _received = true;
				}
			}
			if (!_received && requireReceiver) Error("SendMessage " + methodName + " has no receiver! (" + go.name + ")");
		}

		internal static void Call(Component c, string methodName)
		{
			Invoke((MonoBehaviour)c, methodName, false, null);
		}

		private static bool Invoke(MonoBehaviour b, string methodName, bool hasArg, object arg)
		{
			MethodInfo _m = Method(b.GetType(), methodName);
			if (_m == null) return false;
			object[] _args = _m.GetParameters().Length == 0 ? null : new object[] { hasArg ? arg : null };
			try
			{
				object _result = _m.Invoke(b, _args);
				if (_result is IEnumerator) StartCoroutine(b, (IEnumerator)_result);
			}
			catch (TargetInvocationException _e)
			{
				Error(_e.InnerException.GetType().Name + ": " + _e.InnerException.Message + " in " + b.GetType().Name + "." + methodName + "\n" + _e.InnerException.StackTrace);
			}
			return true;
		}

		private static MethodInfo Method(Type type, string methodName)
		{
			string _key = type.FullName + ":" + methodName;
			MethodInfo _m;
			if (_methods.TryGetValue(_key, out _m)) return _m;
			for (Type _t = type; _t != null && _m == null; _t = _t.BaseType)
			{
				_m = _t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
			}
			_methods[_key] = _m;
			return _m;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine _r = new Coroutine();
			_r._owner = owner;
			_r._stack.Push(routine);
			_routines.Add(_r);
			Step(_r);
			return _r;
		}

		// Runs the coroutine to its next yield and notes what it waits for.
		private static void Step(Coroutine r)
		{
			r._operation = null;
			while (true)
			{
				IEnumerator _top = r._stack.Peek();
				bool _more;
				try { _more = _top.MoveNext(); }
				catch (Exception _e)
				{
					Error(_e.GetType().Name + ": " + _e.Message + " in a coroutine of " + r._owner.GetType().Name + "\n" + _e.StackTrace);
					r._done = true;
					return;
				}
				if (!_more)
				{
					r._stack.Pop();
					if (r._stack.Count == 0) { r._done = true; return; }
					continue;
				}
				object _y = _top.Current;
				if (_y is IEnumerator) { r._stack.Push((IEnumerator)_y); continue; }
				// Any other yielded value waits a single frame, including a Coroutine from
				// StartCoroutine, which in Unity holds the caller until that coroutine ends, and
				// WaitForEndOfFrame or WaitForFixedUpdate, which Unity resumes at those points.
				r._wakeFrame = _frame + 1;
				r._wakeTime = 0;
				if (_y is WaitForSeconds) r._wakeTime = Time + ((WaitForSeconds)_y)._seconds;
				else if (_y is AsyncOperation) r._operation = (AsyncOperation)_y;
				return;
			}
		}
	}
}
