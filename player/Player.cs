using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part: boots scene 0, runs the frame loop and carries out typed commands.
/// </summary>
public class Player
{
	public const float FrameTime = 1f / 30f;
	readonly TextWriter output;

	public Player(TextWriter output) { this.output = output; }

	/// <summary>The game-server stand-in, started with the game unless one is given.</summary>
	public Server.GameServer Server { get; set; }

	/// <summary>Starts the game-server stand-in and points the game's requests at it, loads the boot
	/// scene and runs a second of frames, so Main's load of Title lands.</summary>
	public void Boot()
	{
		Server = Server ?? new Server.GameServer(Path.Combine(Application.persistentDataPath, "server-store.json"));
		Environment.SetEnvironmentVariable(WWW.BaseAddressVariable, Server.BaseAddress);
		Engine.Reset();
		Scenes.Install();
		Engine.LoadScene(Scenes.BuildOrder[0]);
		Wait(1f);
	}

	public bool Quit { get { return Engine.QuitRequested; } }

	public void Wait(float seconds)
	{
		for (float t = 0; t < seconds && !Quit; t += FrameTime)
		{
			WWW.FinishPending();
			Engine.Frame(FrameTime);
		}
	}

	/// <summary>Runs one typed command; false once the game has quit.</summary>
	public bool Run(string line)
	{
		string[] words = Regex.Matches(line.Trim(), "(?:\"[^\"]*\"|[^\\s\"])+").Select(m => m.Value).ToArray();
		if (words.Length == 0 || words[0].StartsWith("#")) return !Quit;
		try
		{
			switch (words[0])
			{
				case "call": Call(words[1], words.Skip(2).ToArray()); Wait(FrameTime); break;
				case "tap": Tap(words[1]); break;
				case "back": Input.PressKey(KeyCode.Escape); Wait(FrameTime); break;
				case "pause": Engine.Broadcast("OnApplicationPause", true); break;
				case "resume": Engine.Broadcast("OnApplicationPause", false); Wait(FrameTime); break;
				case "wait": Wait(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f); break;
				case "show": output.Write(Show()); break;
				case "quit": Application.Quit(); break;
				default: output.WriteLine("commands: call Type.Method [args] | call \"Object\"[n].Method [args] | tap \"Object\" | back | pause | resume | wait [seconds] | show | quit"); break;
			}
		}
		catch (Exception ex) when (!(ex is OutOfMemoryException))
		{
			output.WriteLine("! " + (ex.InnerException ?? ex).Message);
		}
		return !Quit;
	}

	static string Unquote(string word) { return word.Trim('"'); }

	/// <summary>Calls a handler as a button would: on a component of a type, or on an object by
	/// name ("Name", or "Name"[n] for the nth active one of that name).</summary>
	void Call(string target, string[] args)
	{
		int dot = target.LastIndexOf('.');
		string owner = target.Substring(0, dot), method = target.Substring(dot + 1);
		IEnumerable<Component> candidates = owner.StartsWith("\"") || owner.EndsWith("]")
			? Named(owner).SelectMany(g => g.GetComponents<Component>())
			: Active().SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == owner);
		foreach (Component c in candidates)
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(x => x.Name == method && x.GetParameters().Length == args.Length))
			{
				object[] values;
				try { values = m.GetParameters().Select((p, i) => Convert(Unquote(args[i]), p.ParameterType)).ToArray(); }
				catch (FormatException) { continue; }
				m.Invoke(m.IsStatic ? null : c, values);
				return;
			}
		output.WriteLine("! no active " + owner + " with " + method + "(" + args.Length + " arguments)");
	}

	/// <summary>The active objects a reference names: "Name", or "Name"[n] for the nth of them.</summary>
	static IEnumerable<GameObject> Named(string reference)
	{
		Match m = Regex.Match(reference, "^\"?([^\"\\[]*)\"?(?:\\[(\\d+)\\])?$");
		var named = Active().Where(g => g.name == m.Groups[1].Value);
		return m.Groups[2].Success ? named.Skip(int.Parse(m.Groups[2].Value) - 1).Take(1) : named;
	}

	static object Convert(string text, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(bool)) return bool.Parse(text);
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>A press and a release on an object: its pointer handlers, then its button's click.</summary>
	void Tap(string reference)
	{
		GameObject go = Named(reference).FirstOrDefault();
		if (go == null) { output.WriteLine("! no active object " + reference); return; }
		var data = new PointerEventData { position = new Vector2(Screen.width / 2, Screen.height / 2) };
		Input.mousePosition = data.position;
		Input.PointerDown(0);
		foreach (IPointerDownHandler h in go.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
		Wait(FrameTime);
		Input.PointerUp(0);
		foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
		Button button = go.GetComponent<Button>();
		if (button != null && button.interactable) button.onClick.Invoke();
		Wait(FrameTime);
	}

	static IEnumerable<GameObject> Active()
	{
		return Engine.Objects.Where(g => g.transform.parent == null).SelectMany(Tree).Where(g => g.activeInHierarchy);
	}

	static IEnumerable<GameObject> Tree(GameObject go)
	{
		yield return go;
		foreach (Transform child in go.transform)
			foreach (GameObject g in Tree(child.gameObject)) yield return g;
	}

	/// <summary>The scene's name, every active Text and Toggle, and the board of a game.</summary>
	public string Show()
	{
		var text = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		foreach (GameObject go in Active())
			foreach (Text t in go.GetComponents<Text>())
				if (t.enabled && !string.IsNullOrEmpty(t.text)) text.Append("  " + go.name + ": " + t.text.Replace("\n", " / ") + "\n");
		foreach (GameObject go in Active())
			foreach (Toggle t in go.GetComponents<Toggle>()) text.Append("  [" + (t.isOn ? "x" : " ") + "] " + go.name + "\n");
		GameController game = UnityEngine.Object.FindObjectOfType<GameController>();
		if (game != null && game.originalBoard != null)
		{
			text.Append("  board (X black, O white, * a legal move's marker):\n");
			for (int row = 0; row < 8; row++)
			{
				text.Append("    ");
				for (int col = 0; col < 8; col++)
					text.Append(game.originalBoard[row, col] == true ? 'X' : game.originalBoard[row, col] == false ? 'O' : game.panels[row * 8 + col].putEnable.color.a > 0 ? '*' : '.');
				text.Append("\n");
			}
		}
		return text.ToString();
	}
}
