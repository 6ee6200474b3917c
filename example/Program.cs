// The example host: it does Unity's part for the scene "2. Game". Each typed line calls a script's
// public method or sets its field, as a tap or a caller would; "wait SECONDS" runs frames; "show"
// prints what is shown.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds per frame for wait: "wait 1" runs 20 frames and "wait 0.12" runs 3 (0.12, 0.07,
	/// 0.02), because the loop stops once the time left is 0.0001 or less.
	/// </summary>
	const float frame = 0.05f;

	public static void Main()
	{
		Scene.Load();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			Console.WriteLine("> " + line);
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// Invoke wraps a script's exception, so the inner message is printed; a failed
				// line does not end the loop.
				Console.WriteLine("cannot: " + (e.InnerException ?? e).Message);
			}
			if (Application.isQuitRequested)
			{
				Console.WriteLine("quit");
				return;
			}
			if (Application.requestedLevel != null)
			{
				Console.WriteLine("loading " + Application.requestedLevel);
				// Cleared before Load so each request is served only once.
				Application.requestedLevel = null;
				Scene.Load();
			}
		}
	}

	static void Run(string line)
	{
		// A double-quoted run counts as one word without its quotes: a "b c" gives a and b c.
		string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		if (words[0] == "wait")
		{
			for (float time = float.Parse(words[1], CultureInfo.InvariantCulture); time > 0.0001f; time -= frame)
				Engine.RunFrame(frame);
		}
		else if (words[0] == "show")
			Show();
		else
			Call(words);
	}

	static void Call(string[] words)
	{
		// The last dot splits the object from the member, so InGame.root_Result.SetActive true
		// finds the object InGame.root_Result.
		int dot = words[0].LastIndexOf('.');
		if (dot < 0)
			throw new ArgumentException("type Object.Member args, wait SECONDS or show");
		GameObject go = Find(words[0].Substring(0, dot));
		string member = words[0].Substring(dot + 1);
		string[] args = words.Skip(1).ToArray();
		// Scripts come before the GameObject, so a script member hides a GameObject member of the
		// same name.
		foreach (object target in go.GetComponents().Cast<object>().Append(go))
		{
			// Matched by name and argument count only; among overloads with that count, the first
			// one listed wins.
			MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Length);
			if (method != null)
			{
				ParameterInfo[] ps = method.GetParameters();
				object result = method.Invoke(target, args.Select((a, i) => Parse(a, ps[i].ParameterType)).ToArray());
				if (method.ReturnType != typeof(void))
					Console.WriteLine(result);
				return;
			}
			// A field is tried only when this target has no such method: no value prints the
			// field, one value sets it, and any further values are ignored.
			FieldInfo field = target.GetType().GetField(member);
			if (field != null)
			{
				if (args.Length == 0)
					Console.WriteLine(field.GetValue(target));
				else
					field.SetValue(target, Parse(args[0], field.FieldType));
				return;
			}
		}
		throw new ArgumentException(go.name + " has no " + member + " taking " + args.Length + " values");
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no object " + name);
		return go;
	}

	/// <summary>
	/// Enums parse by name, GameObjects and components by object name, and everything else in the
	/// invariant culture, so 0.5 always uses a point.
	/// </summary>
	static object Parse(string text, Type type)
	{
		if (type.IsEnum)
			return Enum.Parse(type, text);
		if (type == typeof(GameObject))
			return Find(text);
		if (typeof(Component).IsAssignableFrom(type))
		{
			Component c = Find(text).GetComponents().FirstOrDefault(type.IsInstanceOfType);
			if (c == null)
				throw new ArgumentException(text + " has no " + type.Name);
			return c;
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		foreach (GameObject go in Engine.AllObjects())
		{
			if (!go.activeInHierarchy || Scene.points.Contains(go))
				continue;
			string text = "";
			foreach (Component c in go.GetComponents())
			{
				if (c is UILabel && ((UILabel)c).enabled)
					text += " \"" + ((UILabel)c).text + "\"";
				else if (c is UISprite && ((UISprite)c).enabled)
					text += " [" + ((UISprite)c).spriteName + (((UISprite)c).width > 0 ? " " + ((UISprite)c).width : "") + "]";
				else if (c is UIButton)
					text += " (" + ((UIButton)c).normalSprite + (((UIButton)c).isEnabled ? ")" : ", disabled)");
			}
			Transform t = go.transform;
			Component[] components = go.GetComponents();
			// A child with no text and more than one component is dropped unless it holds a player
			// or a tween; roots and bare children stay listed.
			if (text == "" && t.parent != null && components.Length > 1 && go.GetComponent<PlayerInfo>() == null && go.GetComponent<UITweener>() == null)
				continue;
			// Position prints only when it is off the origin, and up only when it is tilted off
			// vertical.
			if (t.position.x != 0 || t.position.y != 0 || t.position.z != 0)
				text += " at " + t.position;
			if (t.up.x != 0 || t.up.z != 0)
				text += " up " + t.up;
			Console.WriteLine("  " + go.name + text);
		}
		Console.WriteLine("  coins " + Account_Manager.instance.gameData.coin);
	}
}
