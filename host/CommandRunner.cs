// Carries out the host's commands: game time, button presses, contacts between objects, moves
// and a look at the scene. What the game prints during a command is passed on, a line printed
// again in the same command shown once with its count.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameHost
{
	/// <summary>
	/// Each command line goes through Run, which wraps Execute in Capture, and StartGame uses the
	/// same Capture for the first scene load, so everything a runner writes passes through the same
	/// repeat-counting step.
	/// </summary>
	public class CommandRunner
	{
		/// <summary>
		/// Receives the condensed lines once each command has finished, not while the game is
		/// printing them.
		/// </summary>
		readonly TextWriter output;

		public CommandRunner(TextWriter output) { this.output = output; }

		// Loads the first scene of the build order.
		public void StartGame()
		{
			Scenes.Register();
			Capture(() => Application.LoadLevel(0));
		}

		public void Run(string line) { Capture(() => Execute(line)); }

		/// <summary>
		/// Console.Out is swapped for a buffer only while the action and ApplyLoad run, and the
		/// finally block restores it even when the action throws; in that case the exception
		/// propagates and nothing gathered is written. ApplyLoad runs inside the redirect, so
		/// anything it prints counts toward the same command.
		/// </summary>
		void Capture(Action action)
		{
			var buffer = new StringWriter();
			TextWriter previous = Console.Out;
			Console.SetOut(buffer);
			try
			{
				action();
				EngineHost.ApplyLoad();
			}
			finally { Console.SetOut(previous); }
			// Lines are counted by their exact text after a trailing carriage return is stripped,
			// and kept in the order they first appear; blank lines are dropped. For example "hit",
			// "ok", "hit" is written as "hit  (x2)" and then "ok".
			var counts = new Dictionary<string, int>();
			var order = new List<string>();
			foreach (string raw in buffer.ToString().Split('\n'))
			{
				string text = raw.TrimEnd('\r');
				if (text.Length == 0) continue;
				if (counts.ContainsKey(text)) counts[text]++;
				else { counts[text] = 1; order.Add(text); }
			}
			foreach (string text in order) output.WriteLine(counts[text] > 1 ? text + "  (x" + counts[text] + ")" : text);
		}

		void Execute(string line)
		{
			// A null separator array splits on any whitespace and empty entries are removed, so
			// extra spaces between words change nothing; a blank line, or one whose first word
			// starts with #, is skipped without output.
			string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			switch (w[0])
			{
				case "wait": Wait(w); break;
				case "click": Click(w); break;
				case "down": case "up": Pointer(w); break;
				case "touch": case "stay": case "leave": Contact(w); break;
				case "move": Move(w); break;
				case "show": Show(w); break;
				default: Console.WriteLine("unknown command: " + w[0]); break;
			}
		}

		static bool Number(string text, out float value)
		{
			// The invariant culture makes "0.5" parse the same under any system locale;
			// NumberStyles.Float also accepts exponent forms such as "1e2".
			return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		// An object of the scene by name, an active one first.
		static GameObject Find(string name, bool mustBeActive)
		{
			// OrderByDescending on a bool puts true first and the sort is stable, so among several
			// objects with one name an active one wins, and otherwise the first in
			// EngineHost.Objects order is taken. With mustBeActive set, an inactive match is
			// reported and treated as not found.
			GameObject go = EngineHost.Objects.Where(o => o.name == name).OrderByDescending(o => o.activeInHierarchy).FirstOrDefault();
			if (go == null) Console.WriteLine("no object named " + name);
			else if (mustBeActive && !go.activeInHierarchy) { Console.WriteLine(name + " is not active"); go = null; }
			return go;
		}

		static void Wait(string[] w)
		{
			float seconds;
			if (w.Length != 2 || !Number(w[1], out seconds) || seconds < 0) { Console.WriteLine("usage: wait SECONDS"); return; }
			// The wait is rounded to whole frames. For example, 1 second at a frame time of 0.02
			// gives 50 frames, and a wait shorter than half a frame runs none.
			int frames = (int)Math.Round(seconds / EngineHost.FrameTime);
			for (int i = 0; i < frames; i++) EngineHost.Frame();
		}

		// Presses the button tied to the method, which does nothing while a player couldn't press it.
		static void Click(string[] w)
		{
			// The argument must be exactly one word with exactly one dot, so "Main.PausePressed"
			// yields the type name and the method name; anything else prints the usage.
			string[] parts = w.Length == 2 ? w[1].Split('.') : new string[0];
			if (parts.Length != 2) { Console.WriteLine("usage: click Script.Method"); return; }
			// The type is looked up by name in the assembly that holds Main and must derive from
			// MonoBehaviour; the method must be a public instance method that takes no arguments.
			Type type = typeof(Main).Assembly.GetType(parts[0]);
			if (type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) { Console.WriteLine("no script class " + parts[0]); return; }
			MethodInfo method = type.GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
			if (method == null) { Console.WriteLine(parts[0] + " has no public method " + parts[1]); return; }
			EngineHost.StartPending();
			UnityEngine.Object script = UnityEngine.Object.FindObjectOfType(type);
			if (script == null) { Console.WriteLine("no active " + parts[0] + " in the scene"); return; }
			GameObject pressed;
			// The visibility check applies only to methods tied to a button in Scenes.Presses, and
			// the first failing reason wins, in the order hidden, disabled, not interactable. A
			// method with no tied button is called without any check.
			if (Scenes.Presses.TryGetValue(w[1], out pressed))
			{
				Button button = pressed.GetComponent<Button>();
				string why = !pressed.activeInHierarchy ? "not shown" : !button.enabled ? "disabled" : !button.interactable ? "not interactable" : null;
				if (why != null) { Console.WriteLine(pressed.name + " is " + why); return; }
			}
			EngineHost.Call(script, method);
		}

		static void Pointer(string[] w)
		{
			if (w.Length != 2) { Console.WriteLine("usage: " + w[0] + " NAME"); return; }
			GameObject go = Find(w[1], true);
			if (go == null) return;
			EngineHost.StartPending();
			// The event goes to the named object itself with a new, empty PointerEventData; "down"
			// maps to OnPointerDown and "up" to OnPointerUp.
			EngineHost.Send(go, w[0] == "down" ? "OnPointerDown" : "OnPointerUp", new PointerEventData());
		}

		static void Contact(string[] w)
		{
			if (w.Length != 3) { Console.WriteLine("usage: " + w[0] + " A B"); return; }
			// B is looked up only when A was found, so a missing A prints a single message and the
			// command stops.
			GameObject a = Find(w[1], true), b = a == null ? null : Find(w[2], true);
			if (b == null) return;
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null) { Console.WriteLine((ca == null ? a.name : b.name) + " has no collider"); return; }
			string when = w[0] == "touch" ? "Enter" : w[0] == "stay" ? "Stay" : "Exit";
			EngineHost.StartPending();
			// If either collider is a trigger, both sides get the trigger message with the other's
			// Collider; otherwise each side gets a Collision built from the other's collider. The
			// verb picks the suffix: touch gives Enter, stay gives Stay, leave gives Exit.
			if (ca.isTrigger || cb.isTrigger)
			{
				EngineHost.Send(a, "OnTrigger" + when, cb);
				EngineHost.Send(b, "OnTrigger" + when, ca);
			}
			else
			{
				EngineHost.Send(a, "OnCollision" + when, new Collision(cb));
				EngineHost.Send(b, "OnCollision" + when, new Collision(ca));
			}
		}

		static void Move(string[] w)
		{
			float x = 0, y = 0, z = 0;
			if (w.Length != 5 || !Number(w[2], out x) || !Number(w[3], out y) || !Number(w[4], out z)) { Console.WriteLine("usage: move NAME X Y Z"); return; }
			// Unlike click, down, up and the contact commands, move and show also accept an
			// inactive object.
			GameObject go = Find(w[1], false);
			if (go != null) go.transform.position = new Vector3(x, y, z);
		}

		static void Show(string[] w)
		{
			// With no name given, show prints the scene, the time scale and all prefs as key=value
			// pairs on one line.
			if (w.Length == 1)
			{
				Console.WriteLine("scene: " + EngineHost.SceneName + "  time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
				Console.WriteLine("prefs: " + string.Join(" ", EngineHost.Prefs.Select(p => p.Key + "=" + p.Value)));
				return;
			}
			GameObject go = Find(w[1], false);
			if (go == null) return;
			// Text, Image and Button details are appended only when the object has that component;
			// fill is shown with three decimals and alpha with two.
			string line = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position + " facing " + go.transform.eulerAngles;
			var text = go.GetComponent<Text>();
			if (text != null) line += " text \"" + text.text + "\"";
			var image = go.GetComponent<Image>();
			if (image != null) line += string.Format(CultureInfo.InvariantCulture, " fill {0:0.000} alpha {1:0.00}", image.fillAmount, image.alpha);
			var button = go.GetComponent<Button>();
			if (button != null) line += " button " + (button.enabled ? "enabled" : "disabled") + (button.interactable ? " interactable" : " not interactable");
			Console.WriteLine(line);
		}
	}
}
