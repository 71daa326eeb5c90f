/*
 * Starts the menu for the store and device named in the first two arguments, Android for each when
 * one is absent. It then runs each input line as one command until input ends or Host.quit is set;
 * an exception from a command is printed with its line and does not stop the loop.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

// The host: starts the menu for a store and a device, then carries out typed commands, a frame after each.
public static class Program
{
	public static void Main (string[] args)
	{
		// Enum.Parse sits outside the try below, so an unknown store or device name ends the
		// program at once.
		links.game_for store = args.Length > 0 ? Enum.Parse<links.game_for> (args [0]) : links.game_for.android;
		RuntimePlatform device = args.Length > 1 ? Enum.Parse<RuntimePlatform> (args [1]) : RuntimePlatform.Android;
		scenes.start (store, device);
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			try {
				run (line);
			} catch (Exception e) {
				Console.WriteLine ("cannot do '" + line + "': " + e.Message);
			}
		}
	}

	public static void run (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length < 2)
			throw new ArgumentException ("a line is OBJECT METHOD [ARG], slide OBJECT VALUE or wait SECONDS");
		if (words [0] == "wait") {
			// For wait 2 the bound is 2000 ms, so with a step of 100 twenty frames run, each
			// followed by a 100 ms sleep.
			for (float t = 0; t < float.Parse (words [1], CultureInfo.InvariantCulture) * 1000; t += Host.step) {
				Host.frame ();
				Thread.Sleep (Host.step);
			}
			return;
		}
		bool slide = words [0] == "slide";
		string name = slide ? words [1] : words [0];
		GameObject target = scenes.find (name) ?? throw new ArgumentException ("no object named " + name);
		if (slide) {
			target.GetComponent<Slider> ().value = float.Parse (words [2], CultureInfo.InvariantCulture);
			target.SendMessage ("on_slider_change");
		} else if (words.Length > 2)
			target.SendMessage (words [1], (object)scenes.find (words [2]) ?? words [2]);
		else
			target.SendMessage (words [1]);
		Host.frame ();
	}
}
