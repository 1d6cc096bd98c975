// The start: does Unity's part. Registers the scenes, loads the one named (Login when none) and
// runs the frame loop on the player's typed commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Player.Launch(args.Length > 0 ? args[0] : "Login");
		string _line;
		while (!Player.Quitting && (_line = Console.ReadLine()) != null)
		{
			string[] _parts = _line.Trim().Split(' ', 2);
			string _arg = _parts.Length > 1 ? _parts[1].Trim() : string.Empty;
			switch (_parts[0])
			{
				case "click": Player.Click(_arg); break;
				case "gui": Player.Press(_arg); break;
				case "wait": Player.Wait(float.Parse(_arg, CultureInfo.InvariantCulture)); break;
				case "focus": Player.Focus(_arg == "on"); break;
				case "show": Console.Write(Player.Show()); break;
				case "quit": return;
				case "": break;
				default: Console.WriteLine("Commands: click NAME, gui CAPTION, wait SECONDS, focus on|off, show, quit"); break;
			}
		}
	}
}
