// The host's part: in place of the Unity player (which can't run here) it builds a scene from typed
// commands, one a line on standard input, out of the real script classes, runs frames on the engine
// stand-in and prints what happens. The commands are listed in README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.Reset();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { Commands.Execute(line); }
			catch (Exception e)
			{
				// Methods run through reflection throw a TargetInvocationException around the real
				// one, so unwrapping it prints the script's own message.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			// This also runs after a failed command, so events recorded before the throw still
			// show.
			Commands.PrintEvents();
		}
	}
}

public static class Commands
{
	/// <summary>
	/// How many of Host.Events have been printed, which is also the index of the next one to print.
	/// </summary>
	static int printed;
	const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	static readonly Type[] placeholders = { typeof(Texture2D), typeof(GUISkin), typeof(AudioClip) };

	// Runs one command; one it can't take throws an ArgumentException that says why.
	public static void Execute(string line)
	{
		// A double-quoted run is one word without its quotes, so names with spaces work: add "Main
		// Camera" GUIManager gives add, Main Camera and GUIManager. A bare "" gives an empty word.
		var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
		if (words.Count == 0 || words[0].StartsWith("#")) return;
		string[] rest = words.Skip(1).ToArray();
		switch (words[0])
		{
			case "load": Host.Load(Arg(rest, 0)); break;
			case "screen": Screen.width = int.Parse(Arg(rest, 0)); Screen.height = int.Parse(Arg(rest, 1)); break;
			case "platform": Application.platform = (RuntimePlatform)Parse(Arg(rest, 0), typeof(RuntimePlatform)); break;
			case "object": MakeObject(Arg(rest, 0), rest.Skip(1)); break;
			case "add":
				var type = FindType(Arg(rest, 1));
				// Arg(rest, 1) has already checked that there are two words, so rest[0] exists.
				// The object is made here when no object has that name.
				var c = (FindObject(Arg(rest, 0), false) ?? new GameObject(rest[0])).AddComponent(type);
				// Public fields of art types that are still null get a blank placeholder named
				// after the field. This runs before SetMembers, so a member=value word still
				// overrides it.
				foreach (var f in c.GetType().GetFields().Where(f => placeholders.Contains(f.FieldType) && f.GetValue(c) == null))
					f.SetValue(c, Parse(f.Name, f.FieldType));
				SetMembers(c, rest.Skip(2));
				break;
			case "set": SetMembers(Target(rest), rest.Skip(2)); break;
			case "frames":
				// Events print after each frame, but what was drawn prints only once, after the
				// loop.
				for (int i = int.Parse(Arg(rest, 0)); i > 0; i--)
				{
					Host.Frame();
					PrintEvents();
				}
				Console.WriteLine(Host.Drawn.Count == 0 ? "drew nothing" : "drew:");
				Host.Drawn.ForEach(d => Console.WriteLine("  " + d));
				break;
			case "press": Host.Press(Arg(rest, 0)); break;
			case "axis": Host.Axis(Arg(rest, 0), (float)Parse(Arg(rest, 1), typeof(float))); break;
			case "touch": Host.Touch((float)Parse(Arg(rest, 0), typeof(float)), (float)Parse(Arg(rest, 1), typeof(float))); break;
			case "click": Host.Click(FindObject(Arg(rest, 0))); break;
			case "pref":
				if (rest.Length > 1) PlayerPrefs.SetInt(rest[0], int.Parse(rest[1]));
				else Console.WriteLine(Arg(rest, 0) + (PlayerPrefs.HasKey(rest[0]) ? " = " + PlayerPrefs.GetInt(rest[0]) : " is not set"));
				break;
			case "get":
				var target = Target(rest);
				Console.WriteLine(string.Join(".", rest.Take(3)) + " = " + Format(Value(Member(target, Arg(rest, 2)), target)));
				break;
			case "call":
				var on = Target(rest);
				// Private methods count too. The lookup is by name alone, so an overloaded name
				// throws AmbiguousMatchException, which Main prints as an error.
				var method = on.GetType().GetMethod(Arg(rest, 2), members) ?? throw new ArgumentException(rest[1] + " has no method " + rest[2]);
				// Each parameter takes the next word after the method name, parsed to its type;
				// too few words throw.
				var args = method.GetParameters().Select((p, i) => Parse(Arg(rest, 3 + i), p.ParameterType)).ToArray();
				var result = method.Invoke(on, args);
				if (method.ReturnType != typeof(void)) Console.WriteLine(string.Join(".", rest.Take(3)) + " returned " + Format(result));
				break;
			default: throw new ArgumentException("unknown command " + words[0]);
		}
	}

	public static void PrintEvents()
	{
		for (; printed < Host.Events.Count; printed++) Console.WriteLine(Host.Events[printed]);
		// If Host.Events has become shorter than what was printed, the count is pulled back so new
		// events still print.
		if (printed > Host.Events.Count) printed = Host.Events.Count;
	}

	static string Arg(string[] args, int index) => index < args.Length ? args[index] : throw new ArgumentException("missing argument " + (index + 1));

	static void MakeObject(string name, IEnumerable<string> options)
	{
		var o = new GameObject(name);
		foreach (var (key, value) in Pairs(options))
		{
			if (key == "tag") o.tag = value;
			else if (key == "pos") o.transform.position = (Vector3)Parse(value, typeof(Vector3));
			else if (key == "scale") o.transform.localScale = (Vector3)Parse(value, typeof(Vector3));
			else if (key == "parent") o.transform.parent = FindObject(value).transform;
			else throw new ArgumentException("object takes tag, pos, scale and parent, not " + key);
		}
	}

	static GameObject FindObject(string name, bool needed = true)
	{
		// With several objects of one name, the first one made wins.
		var o = Host.Objects.FirstOrDefault(g => g.name == name);
		if (o == null && needed) throw new ArgumentException("no object named " + name);
		return o;
	}

	static Type FindType(string name)
	{
		// This looks in the engine's assembly and in the scripts' assembly. GameObject is let
		// through so that Target can return the object itself.
		var type = new[] { typeof(GameObject).Assembly, typeof(GUIManager).Assembly }.SelectMany(a => a.GetTypes())
			.FirstOrDefault(t => (t.Name == name || t.FullName == name) && (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)));
		return type ?? throw new ArgumentException("no component type named " + name);
	}

	// The object itself for type GameObject, else its component of that type.
	static object Target(string[] args)
	{
		var o = FindObject(Arg(args, 0));
		var type = FindType(Arg(args, 1));
		if (type == typeof(GameObject)) return o;
		return o.GetComponent(type) ?? throw new ArgumentException(args[0] + " has no " + args[1]);
	}

	static IEnumerable<(string, string)> Pairs(IEnumerable<string> words)
	{
		foreach (var w in words)
		{
			int eq = w.IndexOf('=');
			// Rejects a word with no = or with nothing before it. The value may be empty or
			// contain more = signs.
			if (eq <= 0) throw new ArgumentException("expected member=value, not " + w);
			yield return (w.Substring(0, eq), w.Substring(eq + 1));
		}
	}

	static void SetMembers(object target, IEnumerable<string> assignments)
	{
		foreach (var (name, value) in Pairs(assignments))
		{
			var member = Member(target, name);
			if (member is FieldInfo f) f.SetValue(target, Parse(value, f.FieldType));
			else ((PropertyInfo)member).SetValue(target, Parse(value, ((PropertyInfo)member).PropertyType));
		}
	}

	// A field or property of the target's type or its bases, private too.
	static MemberInfo Member(object target, string name)
	{
		// DeclaredOnly is used at each level because GetField on a derived type doesn't return
		// private fields of its bases. A field wins over a property of the same name.
		for (var t = target.GetType(); t != null; t = t.BaseType)
		{
			var m = (MemberInfo)t.GetField(name, members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, members | BindingFlags.DeclaredOnly);
			if (m != null) return m;
		}
		throw new ArgumentException(target.GetType().Name + " has no member " + name);
	}

	static object Value(MemberInfo member, object target) => member is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)member).GetValue(target);

	static object Parse(string text, Type type)
	{
		var n = CultureInfo.InvariantCulture;
		// These are comma-separated numbers with a dot for decimals, whatever the culture:
		// "0,3,-200" gives 0, 3 and -200.
		float[] Floats(int count)
		{
			var parts = text.Split(',');
			if (parts.Length != count) throw new ArgumentException("expected " + count + " numbers in " + text);
			return parts.Select(s => float.Parse(s, n)).ToArray();
		}
		if (type == typeof(string)) return text;
		if (type == typeof(bool)) return bool.Parse(text);
		if (type == typeof(int)) return int.Parse(text, n);
		if (type == typeof(float)) return float.Parse(text, n);
		// Enum names are matched ignoring case, so "android" works.
		if (type.IsEnum) return Enum.Parse(type, text, true);
		if (type == typeof(Vector3)) { var v = Floats(3); return new Vector3(v[0], v[1], v[2]); }
		if (type == typeof(Vector2)) { var v = Floats(2); return new Vector2(v[0], v[1]); }
		if (type == typeof(GameObject)) return FindObject(text);
		if (type == typeof(Transform)) return FindObject(text).transform;
		// Missing art: a blank placeholder named after the value.
		if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(64, 64) { name = text };
		if (type == typeof(AudioClip)) return new AudioClip { name = text };
		if (type == typeof(GUISkin)) return new GUISkin { name = text };
		throw new ArgumentException("can't make a " + type.Name + " from text");
	}

	static string Format(object value)
	{
		if (value is bool b) return b ? "true" : "false";
		// At most three decimals, and none when the value is whole: 2.50001 prints as 2.5, 7 as 7.
		if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
		return value?.ToString() ?? "null";
	}
}
