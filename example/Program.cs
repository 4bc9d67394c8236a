// The start: does what the engine would, loads the menu and the game scene built by Scenes, and
// plays level 1 by tapping as each block slides in and reporting the contacts the physics would.
using System;
using System.IO;
using UnityEngine;

public static class Program {

	const float Frame = 1 / 60f;

	public static void Main () {
		Application.persistentDataPath = Path.Combine (Path.GetTempPath (), "example-" + Guid.NewGuid ().ToString ("N"));
		Scenes.Register ();
		Application.LoadLevel ("MenuScene");
		Run (1.5f);
		Console.WriteLine ("Menu: frames a second measured: " + EstadoJuego.estadoJuego.lowFPS);

		Application.LoadLevel ("GameScene");
		Engine.Step (Frame);
		Console.WriteLine ("GameScene: level " + Scenes.Score.level.text + ", lives " + Scenes.Score.lifes.text
			+ ", score " + Scenes.Score.score.text + ", generator: " + (Scenes.Generator.activeSelf ? "Update" : "FixedUpdate"));

		Block[] pieces = Arrays.ArrayLevels[EstadoJuego.estadoJuego.levelSelected].ArrayBlocks;
		bool[] touched = new bool[pieces.Length];
		for (int frame = 0; frame < 3600 && !Scenes.Fade.TextsLevelCompleted.activeSelf; frame++) {
			Engine.Step (Frame);
			for (int i = 0; i < pieces.Length; i++) {
				GameObject piece = pieces[i].GameObject;
				if (touched[i] || piece == null || !piece.activeSelf || Math.Abs (piece.transform.position.x) > (pieces[i].Type == 0 ? 1 : 0.3f)) {
					continue;
				}
				touched[i] = true;
				if (pieces[i].Type == 0) {
					// A tap while the block slides under the player, then the landing on it.
					Engine.Press ();
					Engine.Step (Frame);
					Console.WriteLine ("Tap: jump velocity " + Scenes.Player.GetComponent<Rigidbody2D> ().velocity.y
						+ ", sound pitch " + Scenes.Player.GetComponent<AudioSource> ().pitch.ToString ("0.00"));
					Scenes.Player.transform.position = new Vector3 (0, piece.transform.position.y + 0.5f, 0);
					Engine.Send (piece, "OnCollisionEnter2D", new Collision2D (Scenes.Player));
					Console.WriteLine ("Landed on block " + EstadoJuego.estadoJuego.currentJump + ": score " + Scenes.Score.score.text);
				} else if (pieces[i].Type == 1) {
					Engine.Send (piece, "OnCollisionEnter2D", new Collision2D (Scenes.Player));
					Console.WriteLine ("Coin taken: score " + Scenes.Score.score.text);
				}
			}
		}

		FadeInScreen fade = Scenes.Fade;
		Console.WriteLine ("Screen: \"" + fade.txtLevelSelectedCompleted.text + "\", score " + fade.txtTotal.text
			+ ", lives " + fade.txtLifes.text + ", " + fade.TxtPercentage.text + " of the world");

		// A click on the completed view, once its 0.3 s have passed, goes on to the next level.
		Run (0.5f);
		Engine.Pointer = fade.TextsLevelCompleted;
		Engine.Press ();
		Engine.Step (Frame);
		Engine.Release ();
		Engine.Step (Frame);
		Run (0.25f);
		Console.WriteLine (Application.loadedLevelName + " loaded: level " + Scenes.Score.level.text + ", lives " + Scenes.Score.lifes.text
			+ ", score " + Scenes.Score.score.text + ", first block sliding in at x " + Arrays.ArrayLevels[1].ArrayBlocks[0].GameObject.transform.position.x.ToString ("0.00"));
	}

	static void Run (float seconds) {
		for (float t = 0; t < seconds; t += Frame) {
			Engine.Step (Frame);
		}
	}
}
