// The host's part: registers scene 0, loads it and runs it on typed input, printing what the HUD shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	static void Main () {
		Play (Console.In, Console.Out);
	}

	// Each line: SECONDS, then any of w a s d (held), fire, repair and aim X Y (the mouse position).
	public static void Play (TextReader input, TextWriter output) {
		SceneManager.scenes [0] = Scene0.Build;
		SceneManager.LoadScene (0);
		Dictionary<Text, string> shown = new Dictionary<Text, string> ();
		string line;
		while ((line = input.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			Input.axes ["Vertical"] = (words.Contains ("w") ? 1 : 0) - (words.Contains ("s") ? 1 : 0);
			Input.axes ["Horizontal"] = (words.Contains ("d") ? 1 : 0) - (words.Contains ("a") ? 1 : 0);
			Input.buttons [0] = words.Contains ("fire");
			Input.buttons [1] = words.Contains ("repair");
			int aim = Array.IndexOf (words, "aim");
			if (aim >= 0) {
				Input.mousePosition = new Vector3 (float.Parse (words [aim + 1]), float.Parse (words [aim + 2]), 0);
			}
			Engine.Run (float.Parse (words [0]), () => {
				foreach (Text text in new [] { Scene0.health, Scene0.fuel, Scene0.message, Scene0.end }) {
					string now = text.enabled ? text.text.Replace ('\n', ' ') : "";
					if (shown.GetValueOrDefault (text) != now) {
						shown [text] = now;
						output.WriteLine ($"{Time.time:F2}s {text.gameObject.name}: {now}");
					}
				}
			});
			Transform player = GameObject.FindGameObjectWithTag ("Player").transform;
			output.WriteLine ($"{Time.time:F2}s player at {player.position}, health {Scene0.health.text}, fuel {Scene0.fuel.text}");
		}
	}
}
