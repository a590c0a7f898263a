// Starts the game's scene, runs its first frame, then one typed command a line until end of input
// or quit.
using System;
using UnityEngine;

Scene scene = new Scene();
Engine.Frame();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
	scene.Command(line);
