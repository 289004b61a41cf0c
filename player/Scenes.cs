// The five scenes as the editor would hold them, by the build indices of src/Levels.cs, built from the game's
// scripts with every field they read set. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The list position is the build index: Engine.Start loads index 0, so Detection runs first,
	/// and Application.LoadLevel(n) has Engine.Load run the nth builder at the end of that frame.
	/// </summary>
	public static List<Action> All() {
		return new List<Action> { Detection, Menu, Game, Options, HowToPlay };
	}

	static void Detection() {
		Cam();
		Obj("TouchDetection", 0, 0).AddComponent<TouchDetection>();
	}

	static void Menu() {
		Camera cam = Cam();
		LevelSelectionMenu menu = cam.gameObject.AddComponent<LevelSelectionMenu>();
		// The camera starts on the mode view at (0, 0, -10) and the level view is 20 units to the
		// right, which is why the mode names, the highscore and Back are built at x 20.
		Vector3 modes = cam.transform.position, levels = modes + new Vector3(20, 0, 0);
		menu.M2L = Anim(cam.gameObject, "M2L", 1, modes, levels).clip;
		// L2M is a bare clip on no Animation, with M2L's two positions in reverse order.
		menu.L2M = new AnimationClip { name = "L2M", length = 1, positions = new[] { levels, modes } };
		menu.unlockedTexture = new Texture();
		menu.cubes = new List<GameObject>();
		// Ten cubes Level2 to Level11, each with the level its name shows: x runs from 12.8 for i
		// 0 to 27.2 for i 9, centred on the level view at x 20.
		for(int i = 0; i < 10; i++){
			GameObject cube = Obj("Level" + (i + 2), 12.8f + 1.6f * i, 1);
			cube.layer = 8;
			cube.AddComponent<Renderer>().material = new Material { color = new Color(0.5f, 0.5f, 0.5f, 1) };
			// The collider starts disabled, so Program.Show does not list the cube among tappable
			// names while it stays so.
			cube.AddComponent<Collider>().enabled = false;
			LevelSelectionButton button = cube.AddComponent<LevelSelectionButton>();
			button.level = i + 2;
			button.menu = menu;
			menu.cubes.Add(cube);
		}
		// In the order ModeSelected reads them.
		menu.modeNames = new List<GameObject>();
		foreach(string name in new[] { "Normal", "Survival", "Time Trial" }){
			GameObject modeName = Text("ModeName", name, 20, 4).gameObject;
			modeName.SetActive(false);
			menu.modeNames.Add(modeName);
		}
		menu.highscoreNum = Text("Highscore", "-", 20, -2);
		// Normal is wired to GameMode.Modes.Unlock, and Back, on the level view, to Modes.Unset.
		Mode("Normal", GameMode.Modes.Unlock, 0, 2, menu);
		Mode("TimeTrial", GameMode.Modes.TimeTrial, 0, 0, menu);
		Mode("Survival", GameMode.Modes.Survival, 0, -2, menu);
		Mode("Back", GameMode.Modes.Unset, 20, -4, menu);
		Btn("Settings", Button.Buttons.Settings, -6, -4);
		Btn("HowToPlay", Button.Buttons.HowToPlay, 0, -4);
		Btn("Exit", Button.Buttons.Exit, 6, -4);
		Tappable<ButtonGooglePlayServices>("Achievements", -6, 4).type = ButtonGooglePlayServices.PlayServicesButton.SHOW_ACHIEVEMENTS;
		Tappable<ButtonGooglePlayServices>("Leaderboard", 6, 4).type = ButtonGooglePlayServices.PlayServicesButton.SHOW_LEADERBOARD;
	}

	static void Mode(string name, GameMode.Modes mode, float x, float y, LevelSelectionMenu menu) {
		ModeSelectionButton button = Tappable<ModeSelectionButton>(name, x, y);
		button.mode = mode;
		button.menu = menu;
		button.aS = button.gameObject.AddComponent<AudioSource>();
		// The Boton clip has no positions, so Animation.Advance moves nothing; it only runs for
		// 0.2 seconds.
		button.anim = Anim(button.gameObject, "Boton", 0.2f);
	}

	static void Game() {
		Cam();
		Color grey = new Color(0.5f, 0.5f, 0.5f, 1);
		// Eleven colours stepping by tenths from (0, 0.5, 1) to (1, 0.5, 0); i 5 gives (0.5, 0.5,
		// 0.5), the same as grey.
		Color[] colors = Enumerable.Range(0, 11).Select(i => new Color(i / 10f, 0.5f, 1 - i / 10f, 1)).ToArray();
		BackgroundManager background = Background("Background", colors, grey, null);
		ManagerCajas manager = Obj("Manager", 0, 0).AddComponent<ManagerCajas>();
		manager.cantCajas = 5;
		manager.pos = new Vector2(2, 0);
		manager.blockTime = 1;
		manager.cubosS = new Material { color = Color.white };
		manager.cubosD = new Material { color = grey };
		manager.textoS = Color.white;
		manager.textoD = grey;
		// Caja1 to Caja11 are taken out of Engine.scene as prefabs and set by reflection on public
		// fields of exactly those names; if one is missing, GetField returns null and SetValue
		// throws.
		for(int n = 1; n <= 11; n++){
			GameObject box = Obj("Caja" + n, 0, 0);
			box.AddComponent<Renderer>().material = manager.cubosS;
			Engine.Asset(box);
			typeof(ManagerCajas).GetField("Caja" + n).SetValue(manager, box);
		}
		manager.score = Text("Score", "0", -6, 4);
		manager.GUITime = Text("Time", "", 0, 0).gameObject;
		// The time text is made a prefab too, so it is neither shown nor updated until
		// instantiated.
		Engine.Asset(manager.GUITime);
		manager.GUILivesIcon = Obj("Lives", 5, 4);
		// Three "<3" texts at local x 0, 1 and 2 under Lives at (5, 4), so at world x 5, 6 and 7;
		// the whole group starts hidden.
		manager.GUILivesIcon.AddComponent<Lives>().icons = Enumerable.Range(0, 3).Select(i => Text("Life", "<3", i, 0, manager.GUILivesIcon.transform).gameObject).ToArray();
		manager.GUILivesIcon.SetActive(false);
		manager.aS = manager.gameObject.AddComponent<AudioSource>();
		manager.gameOver = new AudioClip();
		manager.music = Obj("Music", 0, 0).AddComponent<AudioSource>();
		manager.background = background;
		GameObject rayo = Obj("Rayo", 0, 0);
		rayo.AddComponent<Renderer>().enabled = false;
		manager.rayo = rayo.AddComponent<Rayo>();
		manager.rayo.totalTime = 0.3f;
		manager.rayo.intervalTime = 0.05f;
		manager.explotarCaja = Obj("Explosion", -1, 0).AddComponent<ExplotarCaja>();
		manager.explotarCaja.go = manager.explotarCaja.gameObject;
		for(int i = 0; i < 4; i++){
			GameObject piece = Obj("Piece", 0, 0, manager.explotarCaja.transform);
			piece.AddComponent<Rigidbody>();
			piece.SetActive(false);
		}
		manager.scoreScreen = ScoreScreen(colors, grey, background);
		ComboBarFeedback bar = Obj("ComboBar", 0, 5).AddComponent<ComboBarFeedback>();
		bar.managerCajas = manager;
		bar.rect = new Rect { height = 20 };
		bar.texture = new Texture();
		GameObject tutorial = Obj("Tutorial", 0, -20);
		tutorial.tag = "Tutorial";
		tutorial.AddComponent<TextMesh>().text = "Touch with as many fingers as the front box shows";
		Tutorial t = tutorial.AddComponent<Tutorial>();
		t.speed = 5;
		t.pos = Obj("TutorialPos", 0, -3).transform;
	}

	/// <summary>Hidden above the screen until its clip brings it down and fires its events.</summary>
	static ScoreScreen ScoreScreen(Color[] colors, Color grey, BackgroundManager background) {
		GameObject go = Obj("ScoreScreen", 0, 12);
		ScoreScreen s = go.AddComponent<ScoreScreen>();
		// Advance spreads the three positions over 1.5 seconds, so the screen reaches the origin
		// at 0.75 s and holds there; the events then fire at 1, 1.2 and 1.4 s.
		Anim(go, "ScoreScreen", 1.5f, new Vector3(0, 12, 0), Vector3.zero, Vector3.zero).clip.events = new[] {
			new AnimationEvent { time = 1, functionName = "AddScoreNumber" },
			new AnimationEvent { time = 1.2f, functionName = "AddNewHighscore" },
			new AnimationEvent { time = 1.4f, functionName = "AddNewLevel" } };
		s.scoreTextMesh = Text("FinalScore", "", 0, 1, go.transform);
		Anim(s.scoreTextMesh.gameObject, "Pop", 0.3f);
		s.newHighscoreGO = Feedback("NewHighscore", "New highscore!", 2.5f, go.transform);
		s.newLevelUnlockedGO = Feedback("NewLevel", "New level unlocked!", 3.5f, go.transform);
		s.particlesScore = Obj("ParticlesScore", 0, 2.5f, go.transform);
		s.particlesScore.SetActive(false);
		s.particlesLvl = Obj("ParticlesLvl", 0, 3.5f, go.transform);
		s.particlesLvl.SetActive(false);
		// A second background under the score screen, linked to the game's one through other and
		// left disabled.
		s.bgm = Background("ScoreBackground", colors, grey, go.transform);
		s.bgm.other = background;
		s.bgm.enabled = false;
		Btn("Retry", Button.Buttons.Retry, -3, -3, go.transform);
		Btn("BackToMode2", Button.Buttons.BackToMode2, 3, -3, go.transform);
		return s;
	}

	/// <summary>Kept out of view until its clip shows it.</summary>
	static GameObject Feedback(string name, string text, float y, Transform parent) {
		TextMesh t = Text(name, text, 0, 30, parent);
		// The text starts 30 units above the parent and the 0.3 s clip brings it down to y, local
		// to the parent, such as 2.5 for NewHighscore.
		Anim(t.gameObject, "Show", 0.3f, new Vector3(0, 30, 0), new Vector3(0, y, 0));
		PositiveFeedback pulse = t.gameObject.AddComponent<PositiveFeedback>();
		pulse.speed = 4;
		pulse.min = 0.5f;
		pulse.enabled = false;
		return t.gameObject;
	}

	static BackgroundManager Background(string name, Color[] colors, Color grey, Transform parent) {
		BackgroundManager b = Obj(name, 0, 0, parent).AddComponent<BackgroundManager>();
		b.color1 = colors;
		b.mat = new Material();
		b.desat1 = grey;
		b.desat2 = new Color(0.3f, 0.3f, 0.3f, 1);
		return b;
	}

	/// <summary>The popup's one clip shows it, stops there by its event, and hides it when played on.</summary>
	static void Options() {
		Cam();
		Btn("ResetTouchCount", Button.Buttons.ResetTouchCount, 0, 2);
		GameObject popup = Obj("Popup", 0, 12);
		// Over 2 s the popup goes from y 12 to 0 and back: at t 1 it sits exactly at the origin,
		// the Stop event fires there, and a later Play goes on from t 1 up to y 12.
		Animation show = Anim(popup, "PopUp", 2, new Vector3(0, 12, 0), Vector3.zero, new Vector3(0, 12, 0));
		show.clip.events = new[] { new AnimationEvent { time = 1, functionName = "Stop" } };
		popup.AddComponent<PopupResetScoresStop>();
		Text("Question", "Reset every high score?", 0, 1, popup.transform);
		// The three buttons share this one Animation through auxAnim.
		Btn("ResetHighscores", Button.Buttons.ResetHighscores, -2, -1, popup.transform).auxAnim = show;
		Btn("CancelResetScores", Button.Buttons.CancelResetScores, 2, -1, popup.transform).auxAnim = show;
		Btn("PopUpResetScores", Button.Buttons.PopUpResetScores, 0, 0).auxAnim = show;
		Btn("BackToMode", Button.Buttons.BackToMode, 0, -4);
	}

	static void HowToPlay() {
		Cam();
		Btn("BackToMode", Button.Buttons.BackToMode, 0, -4);
	}

	static Camera Cam() {
		GameObject go = new GameObject("Camera");
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	/// <summary>x and y are local to the parent.</summary>
	static GameObject Obj(string name, float x, float y, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		// The world position is taken from the parent's position at the time of this call, so a
		// parent must be placed before its children are built.
		go.transform.position = (parent != null ? parent.position : Vector3.zero) + new Vector3(x, y, 0);
		return go;
	}

	static TextMesh Text(string name, string text, float x, float y, Transform parent = null) {
		TextMesh t = Obj(name, x, y, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static T Tappable<T>(string name, float x, float y, Transform parent = null) where T : Component, new() {
		GameObject go = Obj(name, x, y, parent);
		// The Collider is what Program.Show lists as tappable and what Engine.Mouse's raycast can
		// hit.
		go.AddComponent<Collider>();
		return go.AddComponent<T>();
	}

	static Button Btn(string name, Button.Buttons type, float x, float y, Transform parent = null) {
		Button b = Tappable<Button>(name, x, y, parent);
		b.type = type;
		return b;
	}

	static Animation Anim(GameObject go, string clip, float length, params Vector3[] positions) {
		Animation a = go.AddComponent<Animation>();
		// With fewer than two positions the clip moves nothing in Advance and only keeps time and
		// fires events.
		a.clip = new AnimationClip { name = clip, length = length, positions = positions };
		return a;
	}
}
