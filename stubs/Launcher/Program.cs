// Stand-in for the device: starts the app, then reads the user's commands from stdin (see README).
using System;

namespace EvneNor.Launcher
{
	public static class Program
	{
		public static void Main ()
		{
			Device.Start ();
			Console.WriteLine (Device.Screen ());
			string line;
			while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
				Console.WriteLine (Device.Run (line));
		}
	}
}
