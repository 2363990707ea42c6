using System;
using UnityEngine;

// Starts the game at its menu and reads one action a line (see README.md). The player's saved
// values live in the file named by the first argument, player.prefs by default.
PlayerPrefs.Load (args.Length > 0 ? args [0] : "player.prefs");
Scenes.Register ();
Engine.LoadLevel ("Menu");
Engine.Run (Actions.AfterAction);
for (string line; (line = Console.ReadLine ()) != null && Actions.Do (line);) {
}
Engine.Quit ();
