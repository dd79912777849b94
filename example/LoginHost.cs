using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using HELLO_HERO;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Does the engine's part for the login scene, and no more: it loads the scene, runs frames,
	/// delivers the clicks and typing it is given, and prints what the screens show.
	/// </summary>
	public class LoginHost : IDisposable
	{
		// The login scene: one object for each script, woken in this order.
		static readonly Type[] kLoginScene =
		{
			typeof(Main), typeof(ResourceManager), typeof(SoundManager), typeof(DataTable), typeof(PacketManager),
			typeof(ClientSocket), typeof(PlatformContext), typeof(UserInfo), typeof(HeroInven), typeof(ItemInven),
			typeof(TownInfo), typeof(AchieveStorage), typeof(PvpArenaManager), typeof(PvpTeamManager),
			typeof(MessageBoxUI), typeof(ConnectUI), typeof(ExitMessageBoxUI), typeof(AnnouncementUI), typeof(HTMLView),
			typeof(LoginLoadingUI), typeof(LoginUI), typeof(PrologueUI), typeof(LoginMain),
		};

		public const float kFrameTime = 1f / 30f;

		readonly TextWriter _output;
		readonly Dictionary<string, string> _shown = new Dictionary<string, string>();
		public readonly GameServer Server;

		/// <summary>
		/// Starts the game server stand-in where the folder's server list says, and points the
		/// platform SDK stand-in at that list.
		/// </summary>
		public LoginHost(string folder, TextWriter output)
		{
			_output = output;
			string serverList = Path.GetFullPath(Path.Combine(folder, "ServerList.xml"));
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.Load(serverList);
			XmlElement entry = (XmlElement)xmlDoc.SelectSingleNode("IpAndPortTable/TableInfo/GameMessage");
			Server = new GameServer(folder, entry.GetAttribute("Address"), int.Parse(entry.GetAttribute("Port")));
			com.tellanor.wormhole.PlatformContext.IpAndPortURL = new Uri(serverList).AbsoluteUri;
		}

		public void LoadScene()
		{
			Engine.Reset();
			Application.loadedLevelName = "LoginScene";
			List<GameObject> roots = new List<GameObject>();
			foreach (Type type in kLoginScene)
			{
				GameObject go = new GameObject(type.Name);
				go.SetActive(false);
				FillWidgets((MonoBehaviour)go.AddComponent(type));
				roots.Add(go);
			}
			foreach (GameObject go in roots)
			{
				go.SetActive(true);
			}
		}

		// Each public widget field gets a blank widget of its own, under the script's object.
		static void FillWidgets(MonoBehaviour script)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				Type type = field.FieldType;
				if (type.IsArray && IsWidget(type.GetElementType()))
				{
					Array widgets = Array.CreateInstance(type.GetElementType(), 3);
					for (int i = 0; i < widgets.Length; ++i)
						widgets.SetValue(Widget(script, type.GetElementType(), field.Name + i), i);
					field.SetValue(script, widgets);
				}
				else if (IsWidget(type))
				{
					field.SetValue(script, Widget(script, type, field.Name));
				}
			}
		}

		static bool IsWidget(Type type)
		{
			return type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract);
		}

		static object Widget(MonoBehaviour script, Type type, string name)
		{
			GameObject go = new GameObject(name);
			go.transform.SetParent(script.transform);
			if (type == typeof(GameObject))
				return go;
			return go.AddComponent(type);
		}

		/// <summary>
		/// Runs frames, delivering each action once its screen is up ("Script.field=text" types into
		/// the script's field, "Script.Method" clicks), until the scene asks for the next scene.
		/// </summary>
		public bool Run(IList<string> actions, int maxFrames)
		{
			int next = 0;
			for (int frame = 0; frame < maxFrames; ++frame)
			{
				Engine.Frame(kFrameTime);
				PrintScreens();

				if (Engine.RequestedLevel != null)
				{
					_output.WriteLine("[scene] " + Engine.RequestedLevel + " requested");
					return next == actions.Count;
				}
				if (Application.isQuitting)
				{
					_output.WriteLine("[quit]");
					return false;
				}
				if (next < actions.Count && Deliver(actions[next]))
				{
					next++;
				}
				Thread.Sleep(2);
			}
			if (next < actions.Count)
				_output.WriteLine("[waiting] " + actions[next] + ": its screen never came up");
			return false;
		}

		bool Deliver(string action)
		{
			int eq = action.IndexOf('=');
			string target = eq < 0 ? action : action.Substring(0, eq);
			int dot = target.IndexOf('.');
			GameObject go = GameObject.Find(target.Substring(0, dot));
			if (go == null)
				return false;

			MonoBehaviour script = (MonoBehaviour)go.GetComponent(Type.GetType(target.Substring(0, dot) + ", Assembly-CSharp"));
			string member = target.Substring(dot + 1);
			if (eq < 0)
			{
				_output.WriteLine("[click] " + action);
				go.SendMessage(member);
			}
			else
			{
				string text = action.Substring(eq + 1);
				_output.WriteLine("[type] " + action);
				object field = script.GetType().GetField(member).GetValue(script);
				if (field is UIInput input)
					input.value = text;
				else
					((UILabel)field).text = text;
			}
			return true;
		}

		// Prints each active label whose text changed, by its place in the scene.
		void PrintScreens()
		{
			foreach (GameObject root in Engine.Roots)
			{
				foreach (UILabel label in root.GetComponentsInChildren<UILabel>())
				{
					string path = label.transform.parent != null ? label.transform.parent.gameObject.name + "/" + label.gameObject.name : label.gameObject.name;
					string shown;
					if (label.text.Length > 0 && (!_shown.TryGetValue(path, out shown) || shown != label.text))
					{
						_output.WriteLine(path + ": " + label.text);
					}
					_shown[path] = label.text;
				}
			}
		}

		public void Dispose()
		{
			Engine.Reset();
			Server.Dispose();
		}
	}
}
