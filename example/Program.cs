// The start program: does the engine's part for the game. It builds each scene with Scenes, runs
// the frames and takes typed commands from standard input, one a line (see the README).
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// The save folder stays between runs.
		Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DeliveryCar");
		Directory.CreateDirectory(Application.persistentDataPath);
		Scenes.Register();
		// LoadLevel only records the name; the menu is built at the end of the Frame that follows,
		// so no object exists before that call.
		Application.LoadLevel("MainMenu");
		Engine.Frame();
		
		string line;
		// Reading stops at the end of input or once Application.Quit sets Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			// a and b are the first active objects with those names. A missing or inactive name
			// gives null, so the commands that need them fall through to the unknown-command
			// message.
			GameObject a = words.Length > 1 ? GameObject.Find(words[1]) : null;
			GameObject b = words.Length > 2 ? GameObject.Find(words[2]) : null;
			int n = 0;
			KeyCode key;
			if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out n))
				for (int i = 0; i < n && !Engine.quit; i++)
					Engine.Frame();
			else if (words[0] == "click" && words.Length == 2)
				Engine.click = words[1];
			else if (words[0] == "key" && words.Length == 2 && Enum.TryParse(words[1], out key))
				Engine.key = key;
			else if (words[0] == "touch" && a && a.GetComponent<GUITexture>())
			{
				Rect inset = a.GetComponent<GUITexture>().pixelInset;
				// The finger lands at the centre of the texture's inset, (1160, 100) for the race
				// pedal, and stays until lift.
				Input.touches = Input.touches.Append(new Touch { position = new Vector2(inset.x + inset.width / 2, inset.y + inset.height / 2) }).ToArray();
			}
			else if (words[0] == "lift")
				Input.touches = new Touch[0];
			else if (words[0] == "collide" && a && b)
				a.SendMessage("OnCollisionEnter", new Collision { transform = b.transform });
			else if (words[0] == "trigger" && a && b)
				a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
			else if (words[0] == "stay" && a && b && words.Length == 4 && int.TryParse(words[3], out n))
				for (int i = 0; i < n && a && !Engine.quit; i++)
				{
					// The message goes out before each frame, so the trigger is seen for n frames;
					// the loop ends early if a is destroyed.
					a.SendMessage("OnTriggerStay", b.GetComponent<Collider>());
					Engine.Frame();
				}
			else if (words[0] == "show")
				foreach (Drawn d in GUI.drawn)
					Console.WriteLine("  " + d.kind + " \"" + d.text + "\" " + d.style + " " + d.rect + (d.kind == "Toggle" ? " " + d.value : ""));
			else
				Console.WriteLine("Unknown command or object: " + line);
		}
	}
}
