// The host's part, what the Unity player does on the phone: it starts the game at scene 0 and feeds it a phone's
// input from typed commands, one a line, printing the screen after each.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		PlayerPrefs.Load(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
		Console.WriteLine(Start());
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line.Trim()));
	}

	/// <summary>Loads scene 0 and shows its first frame.</summary>
	public static string Start() {
		Engine.Start(Scenes.All());
		Engine.Frame();
		return Show();
	}

	/// <summary>tap NAME, hold NAME, touch N, wait SECONDS or back; returns the screen.</summary>
	public static string Do(string command) {
		string[] words = command.Split(' ');
		string arg = words.Length > 1 ? words[1] : "";
		switch(words[0]){
		case "tap":
		case "hold":
			GameObject target = Engine.scene.FirstOrDefault(g => g.name == arg && g.activeInHierarchy);
			if(target == null || !InView(target))
				return arg + " is not in view";
			Vector3 p = Camera.main.WorldToScreenPoint(target.transform.position);
			Input.fingers = new[] { new Vector2(p.x, p.y) };
			Engine.Frame();
			if(words[0] == "tap")
				Lift();
			break;
		case "touch":
			// The fingers land along the top edge of the screen, clear of the buttons.
			Input.fingers = Enumerable.Range(0, int.Parse(arg)).Select(i => new Vector2(40 + 60 * i, Screen.height - 5)).ToArray();
			Engine.Frame();
			Lift();
			break;
		case "wait":
			for(int i = (int)Math.Round(float.Parse(arg) / Engine.step); i > 0; i--)
				Engine.Frame();
			break;
		case "back":
			Input.escape = true;
			Engine.Frame();
			break;
		default:
			return "commands: tap NAME, hold NAME, touch N, wait SECONDS, back";
		}
		return Show();
	}

	static void Lift() {
		Input.fingers = new Vector2[0];
		Engine.Frame();
	}

	static bool InView(GameObject g) {
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	/// <summary>The scene, the texts and tappable names in view, and during a round the boxes, front first.</summary>
	static string Show() {
		if(Engine.quit)
			return "the game quit";
		GameObject[] seen = Engine.scene.Where(g => g.activeInHierarchy && InView(g)).ToArray();
		string screen = "scene " + Application.loadedLevel
			+ "\ntexts: " + string.Join(" | ", seen.Select(g => g.GetComponent<TextMesh>()).Where(t => t != null && t.text != "").Select(t => t.text))
			+ "\ntap: " + string.Join(" ", seen.Where(g => g.collider != null && g.collider.enabled).Select(g => g.name));
		ManagerCajas manager = Engine.scene.Select(g => g.GetComponent<ManagerCajas>()).FirstOrDefault(m => m != null);
		if(manager != null && manager.enabled)
			screen += "\nboxes: " + string.Join(" ", manager.cajas);
		return screen;
	}
}
