using System;
using System.IO;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the app as the phone does: the player's scene in a data folder of its own, with the
// results server's address pointed at this machine.
static class App {
	public static StringWriter log;

	public static string newDataFolder () {
		string dir = Path.Combine (Path.GetTempPath (), "sports-tests", Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dir);
		Application.persistentDataPath = dir;
		return dir;
	}

	// Loads the scene again over the current data folder and runs its first frame.
	public static void load () {
		ServerConfig.address = "127.0.0.1";
		PlayerLoop.Reset ();
		log = new StringWriter ();
		Console.SetError (TextWriter.Synchronized (log));
		Scene.build ();
		PlayerLoop.Load ();
		PlayerLoop.Frame (0.02f);
	}

	public static void start () {
		newDataFolder ();
		load ();
	}

	// Presses each command's button, one frame apart; returns what the player said and the screen.
	public static string press (params string[] commands) {
		string said = "";
		foreach (string c in commands) {
			said += Player.run (c);
			PlayerLoop.Frame (0.02f);
		}
		return said + Player.screen ();
	}

	// Runs frames until done, for at most ten seconds.
	public static bool runUntil (Func<bool> done) {
		DateTime end = DateTime.Now.AddSeconds (10);
		while (DateTime.Now < end) {
			PlayerLoop.Frame (0.05f);
			if (done ()) {
				return true;
			}
			Thread.Sleep (20);
		}
		return false;
	}

	public static T field<T> (object owner, string name) {
		return (T)owner.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (owner);
	}

	// A folder for the results server holding the given results.txt and result.txt.
	public static string serverFolder (string results, string result) {
		string dir = Path.Combine (Path.GetTempPath (), "sports-tests", Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dir);
		File.WriteAllText (Path.Combine (dir, "results.txt"), results);
		File.WriteAllText (Path.Combine (dir, "result.txt"), result);
		return dir;
	}
}
