using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Does the engine's part, and no more: it builds the scenes that the scripts ask for, runs frames,
	/// delivers the clicks and typing it is given, and prints what the screens show.
	/// </summary>
	public class GameHost : IDisposable
	{
		public const float kFrameTime = 1f / 30f;

		// Frames with nothing new to show, after the last action, that end a run.
		const int kQuietFrames = 150;

		// Frames with nothing new to show and no request waiting, before the next action: the screens
		// have taken in what came, as a player would wait to see them.
		const int kSettleFrames = 3;

		// A label that changes again within this many frames is a running clock.
		const int kClockFrames = 40;

		readonly TextWriter _output;
		readonly Dictionary<string, string> _shown = new Dictionary<string, string>();
		readonly Dictionary<string, int> _changedAt = new Dictionary<string, int>();
		readonly HashSet<Type> _filling = new HashSet<Type>();
		readonly Dictionary<Type, GameObject> _prefabs = new Dictionary<Type, GameObject>();
		readonly HashSet<GameObject> _hidden = new HashSet<GameObject>();
		public readonly GameServer Server;
		readonly AccountServer _accounts;

		/// <summary>
		/// Starts the game server stand-in where the folder's server list says, and points the
		/// platform SDK stand-in at that list.
		/// </summary>
		public GameHost(string folder, TextWriter output)
		{
			_output = output;
			string serverList = Path.GetFullPath(Path.Combine(folder, "ServerList.xml"));
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(serverList);
			XmlElement entry = (XmlElement)xmlDoc.SelectSingleNode("IpAndPortTable/TableInfo/GameMessage");
			Server = new GameServer(folder, entry.GetAttribute("Address"), int.Parse(entry.GetAttribute("Port")));
			string[] login = entry.GetAttribute("LoginServer").Split(':');
			if (login.Length == 2)
				_accounts = new AccountServer(login[0], int.Parse(login[1]));
			com.tellanor.wormhole.PlatformContext.IpAndPortURL = new Uri(serverList).AbsoluteUri;
		}

		/// <summary>A new run, from the login scene.</summary>
		public void LoadScene()
		{
			Engine.Reset();
			_prefabs.Clear();
			Application.loadedLevelName = Scenes.kLogin;
			Build(Scenes.kLogin);
		}

		// The scene's objects, one for each script, woken in order once every field is filled.
		void Build(string scene)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			List<MonoBehaviour> carried = new List<MonoBehaviour>();
			foreach (Type type in Scenes.Lists[scene])
			{
				GameObject go = new GameObject(type.Name);
				go.SetActive(false);
				scripts.Add((MonoBehaviour)Add(go, type, null, carried));
			}
			foreach (MonoBehaviour script in scripts)
				Fill(script);
			foreach (MonoBehaviour script in carried)
				Fill(script);
			string root;
			if (Scenes.Roots.TryGetValue(scene, out root))
			{
				string[] names = root.Split('.');
				MonoBehaviour owner = scripts.Find(script => script.GetType().Name == names[0]);
				Transform under = ((Component)owner.GetType().GetField(names[1]).GetValue(owner)).transform;
				foreach (MonoBehaviour script in scripts)
					if (script != owner)
						script.transform.SetParent(under);
			}
			foreach (MonoBehaviour script in scripts)
				script.gameObject.SetActive(!_hidden.Contains(script.gameObject));
		}

		// Each public widget field gets a blank widget of its own, under the script's object (a script
		// of the game's, or one that the scene has it carry, with its own fields filled); a field of a script
		// that the scene holds points at it, an array that the scene lists at those scripts, and a prefab
		// field at its prefab.
		void Fill(MonoBehaviour script)
		{
			_filling.Add(script.GetType());
			for (Type t = script.GetType(); t.Namespace != "UnityEngine"; t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					string key = t.Name + "." + field.Name;
					Type type = field.FieldType;
					Type prefab;
					Type[] kinds;
					Type parent;
					int length;
					Scenes.WidgetParents.TryGetValue(key, out parent);
					if (Scenes.Prefabs.TryGetValue(key, out prefab))
					{
						GameObject go = Prefab(prefab);
						field.SetValue(script, type == typeof(GameObject) ? (object)go : go.GetComponent(type));
					}
					else if (Scenes.Screens.TryGetValue(key, out prefab))
					{
						Component screen = SceneScript(prefab);
						_hidden.Add(screen.gameObject);
						field.SetValue(script, type == typeof(GameObject) ? (object)screen.gameObject : screen);
					}
					else if (Scenes.ScriptArrays.TryGetValue(key, out kinds))
					{
						Array scripts = Array.CreateInstance(type.GetElementType(), kinds.Length);
						for (int i = 0; i < kinds.Length; ++i)
							scripts.SetValue(kinds[i] != null ? SceneScript(kinds[i]) : null, i);
						field.SetValue(script, scripts);
					}
					else if (type.IsArray && IsWidget(type.GetElementType()))
					{
						Array widgets = Array.CreateInstance(type.GetElementType(), Scenes.ArrayLengths.TryGetValue(key, out length) ? length : 3);
						string name;
						string on;
						Array objects = Scenes.On.TryGetValue(key, out on) ? (Array)t.GetField(on).GetValue(script) : null;
						if (!Scenes.Names.TryGetValue(key, out name))
							name = field.Name;
						for (int i = 0; i < widgets.Length; ++i)
							widgets.SetValue(objects != null ? ((GameObject)objects.GetValue(i)).GetComponent(type.GetElementType()) : Widget(script, type.GetElementType(), name + i, key, parent), i);
						field.SetValue(script, widgets);
					}
					else if (IsWidget(type))
					{
						field.SetValue(script, SceneScript(type) ?? Widget(script, type, field.Name, key, parent));
					}
				}
			}
			_filling.Remove(script.GetType());
		}

		static bool IsWidget(Type type)
		{
			return type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract);
		}

		// A widget under the script's object; where the scene says so, under an object of its own that
		// carries the parent's script (a button's label), and an animation with the clips it holds.
		object Widget(MonoBehaviour script, Type type, string name, string key, Type parent)
		{
			Type within;
			Transform under = Scenes.Within.TryGetValue(key, out within) ? SceneScript(within).transform : script.transform;
			if (parent != null)
			{
				GameObject holder = new GameObject(name + parent.Name);
				holder.transform.SetParent(under);
				holder.AddComponent(parent);
				under = holder.transform;
			}
			GameObject go = new GameObject(name);
			go.transform.SetParent(under);
			List<MonoBehaviour> carried = new List<MonoBehaviour>();
			object widget = go;
			if (type == typeof(GameObject))
				Dress(go, key, carried);
			else
			{
				Component c = Add(go, type, key, carried);
				string[] clips;
				if (c is Animation animation && Scenes.Clips.TryGetValue(key, out clips))
					foreach (string clip in clips)
						animation.AddClip(new AnimationClip(), clip);
				if (c is MonoBehaviour mb && !_filling.Contains(type))
					carried.Add(mb);
				widget = c;
			}
			foreach (MonoBehaviour mb in carried)
				Fill(mb);
			return widget;
		}

		// The script or widget, with what the scene gives the objects of that script ("Script") and the
		// widget of that field ("Script.field"); the scripts carried beside it are to be filled.
		static Component Add(GameObject go, Type type, string key, List<MonoBehaviour> toFill)
		{
			Dress(go, type.Name, toFill);
			Dress(go, key, toFill);
			return go.AddComponent(type);
		}

		// The components that the scripts take from the object, and the children that they find under it
		// by name or path ("a/b/c"), each with its own component.
		static void Dress(GameObject go, string name, List<MonoBehaviour> toFill)
		{
			Type[] carried;
			if (name != null && Scenes.Carries.TryGetValue(name, out carried))
				foreach (Type other in carried)
					if (go.AddComponent(other) is MonoBehaviour mb)
						toFill.Add(mb);
			(string, Type)[] paths;
			if (name != null && Scenes.Paths.TryGetValue(name, out paths))
				foreach ((string path, Type component) in paths)
				{
					Transform child = ChildAt(go.transform, path);
					if (component != null)
						child.gameObject.AddComponent(component);
				}
		}

		// The object at the path under parent ("a/b/c"), made where it is missing.
		static Transform ChildAt(Transform parent, string path)
		{
			foreach (string name in path.Split('/'))
			{
				Transform child = parent.Find(name);
				if (child == null)
				{
					child = new GameObject(name).transform;
					child.SetParent(parent);
				}
				parent = child;
			}
			return parent;
		}

		// The scene's own object that carries a script of this type, if any (not a prefab being built).
		Component SceneScript(Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Transform))
				return null;
			foreach (GameObject root in Engine.Roots)
			{
				Component c = root.GetComponent(type);
				if (c != null && !_prefabs.ContainsValue(root))
					return c;
			}
			return null;
		}

		// One prefab for each script: an object out of the scene that carries the script, with blank widgets.
		GameObject Prefab(Type script)
		{
			GameObject go;
			if (_prefabs.TryGetValue(script, out go))
				return go;
			go = new GameObject(script.Name);
			go.SetActive(false);
			_prefabs[script] = go;
			List<MonoBehaviour> carried = new List<MonoBehaviour>();
			carried.Insert(0, (MonoBehaviour)Add(go, script, null, carried));
			foreach (MonoBehaviour mb in carried)
				Fill(mb);
			Engine.MakePrefab(go);
			return go;
		}

		/// <summary>
		/// Runs frames, delivering each action once its screen is up and settled ("Script.field=value" types
		/// into the script's input or label, or sets its inspector value or check box; "Script.Method"
		/// clicks, and "Script.Method:Child" clicks the script's child of that name; "Script[n]" names the
		/// n-th, from 0, of the script's objects that are up; "Script.Show…" opens a hidden screen, as the
		/// button that opens it sits on another screen), and builds each scene that is
		/// asked for. It ends when a scene that the lists don't hold is asked for, or when every action
		/// is delivered and nothing changes for a while; it says whether every action was delivered.
		/// </summary>
		public bool Run(IList<string> actions, int maxFrames)
		{
			int next = 0;
			int quiet = 0;
			for (int frame = 0; frame < maxFrames; ++frame)
			{
				Engine.Frame(kFrameTime);
				bool changed = PrintScreens();

				string level = Engine.RequestedLevel;
				if (level != null)
				{
					if (!Scenes.Lists.ContainsKey(level))
					{
						_output.WriteLine("[scene] " + level + " requested");
						return next == actions.Count;
					}
					Engine.UnloadScene();
					Build(level);
					Engine.LevelLoaded();
					_output.WriteLine("[scene] " + level);
					changed = true;
				}
				if (Application.isQuitting)
				{
					_output.WriteLine("[quit]");
					return false;
				}
				quiet = changed || Waiting() ? 0 : quiet + 1;
				if (next < actions.Count && quiet >= kSettleFrames && Deliver(actions[next]))
				{
					next++;
					quiet = 0;
				}
				if (next == actions.Count && quiet >= kQuietFrames)
					return true;
				Thread.Sleep(2);
			}
			if (next < actions.Count)
				_output.WriteLine("[waiting] " + actions[next] + ": its screen never came up");
			return false;
		}

		// A request waits for its answer.
		static bool Waiting()
		{
			return ConnectUI.Instance != null && ConnectUI.Instance.gameObject.activeSelf;
		}

		bool Deliver(string action)
		{
			int eq = action.IndexOf('=');
			string target = eq < 0 ? action : action.Substring(0, eq);
			int dot = target.IndexOf('.');
			string member = target.Substring(dot + 1);
			MonoBehaviour script = Target(target.Substring(0, dot), member.StartsWith("Show"));
			if (script == null && eq >= 0)
			{
				// Typing into a field whose widget is up in a box of its own, though its script's screen is hidden.
				script = Target(target.Substring(0, dot), true);
				Component widget = script != null ? script.GetType().GetField(member).GetValue(script) as Component : null;
				if (widget == null || !widget.gameObject.activeInHierarchy)
					return false;
			}
			if (script == null)
				return false;
			GameObject go = script.gameObject;

			if (eq < 0)
			{
				int colon = member.IndexOf(':');
				if (colon < 0)
				{
					_output.WriteLine("[click] " + action);
					go.SendMessage(member);
					return true;
				}
				Transform child = Child(go.transform, member.Substring(colon + 1));
				if (child == null || !child.gameObject.activeInHierarchy)
					return false;
				_output.WriteLine("[click] " + action);
				go.SendMessage(member.Substring(0, colon), child.gameObject);
				return true;
			}

			FieldInfo info = script.GetType().GetField(member);
			string text = action.Substring(eq + 1);
			_output.WriteLine("[type] " + action);
			object field = info.GetValue(script);
			if (field is UIInput input)
				input.value = text;
			else if (field is UILabel label)
				label.text = text;
			else if (field is UIToggle toggle)
				toggle.value = bool.Parse(text);
			else if (info.FieldType.IsEnum)
				info.SetValue(script, Enum.Parse(info.FieldType, text));
			else
				info.SetValue(script, Convert.ChangeType(text, info.FieldType, System.Globalization.CultureInfo.InvariantCulture));
			return true;
		}

		// The script that an action names, "Script" or "Script[n]": the n-th (the first without [n]) of the
		// objects that carry it and are up, in the scenes' order; hidden ones too if asked.
		static MonoBehaviour Target(string name, bool hidden)
		{
			int index = 0;
			int bracket = name.IndexOf('[');
			if (bracket >= 0)
			{
				index = int.Parse(name.Substring(bracket + 1, name.Length - bracket - 2));
				name = name.Substring(0, bracket);
			}
			Type type = Type.GetType(name + ", Assembly-CSharp");
			foreach (GameObject root in Engine.Roots)
				foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(hidden))
					if (script.GetType() == type && index-- == 0)
						return script;
			return null;
		}

		static Transform Child(Transform parent, string name)
		{
			foreach (Transform t in parent.GetComponentsInChildren<Transform>(true))
				if (t != parent && t.gameObject.name == name)
					return t;
			return null;
		}

		// Prints each active label whose text changed, by its place in the scene (the n-th repeat of a
		// place, as in a list's copied slots, marked [n]); says whether any did, leaving out a running
		// clock: a label that changes again within a second of its last change.
		bool PrintScreens()
		{
			bool changed = false;
			Dictionary<string, int> repeats = new Dictionary<string, int>();
			foreach (GameObject root in Engine.Roots)
			{
				foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
				{
					string path = label.transform.parent != null ? label.transform.parent.gameObject.name + "/" + label.gameObject.name : label.gameObject.name;
					int repeat;
					repeats[path] = repeats.TryGetValue(path, out repeat) ? repeat + 1 : 0;
					if (repeats[path] > 0)
						path += "[" + repeats[path] + "]";
					string shown;
					if (label.text.Length > 0 && (!_shown.TryGetValue(path, out shown) || shown != label.text))
					{
						_output.WriteLine(path + ": " + label.text);
						int last;
						changed |= !_changedAt.TryGetValue(path, out last) || Time.frameCount - last > kClockFrames;
						_changedAt[path] = Time.frameCount;
					}
					_shown[path] = label.text;
				}
			}
			return changed;
		}

		public void Dispose()
		{
			Engine.Reset();
			Server.Dispose();
			if (_accounts != null)
				_accounts.Dispose();
		}
	}
}
