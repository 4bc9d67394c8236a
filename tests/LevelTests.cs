using UnityEngine;
using GoogleMobileAds.Api;
using Xunit;

public class LevelTests {
	readonly Block[] pieces = Arrays.ArrayLevels[0].ArrayBlocks;

	[Fact]
	public void FrameGeneratorReleasesPiecesInTurnAndPostsLevelCompletedOnce () {
		World.Menu ();
		Application.LoadLevel ("GameScene");
		GameObject leftover = new GameObject ("Leftover");
		leftover.tag = "GameBlockObject";
		Listener listener = World.Listen ();
		Engine.Step (World.Frame);

		Assert.True (leftover == null);
		Assert.False (BannerView.Views[0].IsShowing);
		Assert.True (Scenes.Generator.activeSelf && !Scenes.GeneratorFixed.activeSelf);
		Assert.True (pieces[0].GameObject.activeSelf);
		Assert.False (pieces[1].GameObject.activeSelf || pieces[3].GameObject.activeSelf);
		World.Run (1.9f);
		Assert.Equal (0, pieces[0].GameObject.transform.position.x);
		Assert.False (pieces[1].GameObject.activeSelf);
		World.Run (0.2f);
		Assert.True (pieces[1].GameObject.activeSelf);
		World.Run (5);
		Assert.Equal (new[] { "LevelCompleted" }, listener.heard);
		Assert.True (pieces[1].GameObject.transform.position.x > 6);
		Assert.All (new[] { 2, 3 }, i => Assert.Equal (0, pieces[i].GameObject.transform.position.x));
	}

	float FirstBlockStopsAfter (float frame) {
		World.Game ();
		float time = World.Frame;
		for (; !pieces[0].Stoped; time += frame)
			Engine.Step (frame);
		return time;
	}

	[Fact]
	public void FixedGeneratorKeepsThePaceOnTheFixedClockAndALevelPlaysAgainFromTheStart () {
		EstadoJuego estado = World.Menu (1 / 30f);
		// The first block stops at the same game time, whether frames come 30 or 60 times a second.
		Assert.Equal (FirstBlockStopsAfter (1 / 30f), FirstBlockStopsAfter (World.Frame), 0.02f);
		World.Game ();
		Listener listener = World.Listen ();
		Assert.True (Scenes.GeneratorFixed.activeSelf);
		World.Run (6);
		Assert.Single (listener.heard);
		Assert.All (new[] { 0, 2, 3 }, i => Assert.Equal (0, pieces[i].GameObject.transform.position.x));

		// The same level again, as the menu would select it: done only when its last block stops.
		estado.levelSelected = 0;
		World.Game ();
		listener = World.Listen ();
		World.Run (1);
		Assert.Empty (listener.heard);
	}

	[Fact]
	public void EveryLevelStartsItsPiecesAtTheSpawnPointsAndPlaysToItsEnd () {
		EstadoJuego estado = World.Menu ();
		for (int level = 0; level < Arrays.ArrayLevels.Length; level++) {
			estado.levelSelected = level;
			World.Game ();
			Listener listener = World.Listen ();
			Assert.All (Arrays.ArrayLevels[level].ArrayBlocks, piece => Assert.True (System.Math.Abs (piece.GameObject.transform.position.x) >= 2));
			World.Run (15);
			Assert.Single (listener.heard);
		}
	}

	[Fact]
	public void BelowFortyFiveFramesTheFixedGeneratorRunsAndFpsIsSentOnce () {
		World.Menu (1 / 30f);
		World.Game ();
		World.Game ();
		Assert.True (Scenes.GeneratorFixed.activeSelf && !Scenes.Generator.activeSelf);
		Assert.Equal (new[] { "event FPS / LowFPS / 30" }, World.Sent ());
	}

	[Fact]
	public void ATapWhileGroundedJumpsWithAPitchThatRisesWithEachBlock () {
		EstadoJuego estado = World.Menu ();
		World.Game ();
		Animator animator = Scenes.Player.GetComponent<Animator> ();
		Rigidbody2D body = Scenes.Player.GetComponent<Rigidbody2D> ();
		AudioSource sound = Scenes.Player.GetComponent<AudioSource> ();
		Assert.True (animator.GetBool ("IsGrounded") && animator.GetBool ("JumpLeft"));

		estado.pause = true;
		Engine.Press ();
		Engine.Step (World.Frame);
		Assert.Equal (0, body.velocity.y);
		estado.pause = false;
		Engine.Press ();
		Engine.Step (World.Frame);
		Assert.Equal (100, body.velocity.y);
		Assert.Equal (0.75f + 1.25f / 3, sound.pitch, 4);
		Assert.True (sound.isPlaying);

		// JumpLeft follows the next block to jump onto, past the coin that comes before it.
		estado.currentJump = 2;
		Engine.Press ();
		Engine.Step (World.Frame);
		Assert.Equal (2f, sound.pitch, 4);
		Assert.True (animator.GetBool ("JumpLeft"));
		estado.playSound = false;
		estado.currentJump = 1;
		Engine.Press ();
		Engine.Step (World.Frame);
		Assert.Equal (2f, sound.pitch, 4);
		Assert.False (animator.GetBool ("JumpLeft"));

		body.velocity = new Vector2 (0, 0);
		Scenes.Player.transform.position = new Vector3 (0, 3, 0);
		Engine.Step (World.Frame);
		Engine.Press ();
		Engine.Step (World.Frame);
		Assert.False (animator.GetBool ("IsGrounded"));
		Assert.Equal (0, body.velocity.y);
	}

	[Fact]
	public void OnlyThePlayersFirstLandingOnABlockCountsAndScores () {
		EstadoJuego estado = World.Menu ();
		World.Game ();
		GameObject block = pieces[0].GameObject;
		Engine.Send (block, "OnCollisionEnter2D", new Collision2D (new GameObject ("Other")));
		World.Touch (block);
		World.Touch (block);
		Assert.Equal (1, estado.currentJump);
		Assert.Equal (Constants.ScoreJump.ToString (), Scenes.Score.score.text);
	}

	[Fact]
	public void ACoinTouchedScoresSoundsAndIsGone () {
		World.Menu ();
		World.Game ();
		World.Run (2.1f);
		GameObject coin = pieces[1].GameObject;
		World.Touch (coin);
		Assert.Equal (Constants.ScoreCoin.ToString (), Scenes.Score.score.text);
		Assert.Equal ("coin", AudioSource.PlayedAtPoint[0].name);
		Assert.True (coin == null);
		Engine.Step (World.Frame);
		Assert.True (pieces[1].Stoped);
	}

	[Fact]
	public void ScoreBoardShowsLevelLivesAndAScoreThatCarriesToTheNextLoad () {
		EstadoJuego estado = World.Menu ();
		estado.levelSelected = 2;
		estado.lifes = 7;
		World.Game ();
		Assert.Equal (new[] { "3", "7", "0" }, new[] { Scenes.Score.level.text, Scenes.Score.lifes.text, Scenes.Score.score.text });
		NotificationCenter.DefaultCenter ().PostNotification (null, "IncreaseScore", 5);
		Assert.Equal ("5", Scenes.Score.score.text);
		World.Game ();
		Assert.Equal ("5", Scenes.Score.score.text);
	}

	[Fact]
	public void ACornerCostsAHeartWithAFlashAndAtTheLastHeartKills () {
		EstadoJuego estado = World.Menu ();
		World.Game ();
		GameObject corner = pieces[0].GameObject.transform.GetChild (0).gameObject;
		Animator flash = Scenes.Flash.GetComponent<Animator> ();
		estado.pause = true;
		World.Touch (corner);
		Assert.Equal (2, estado.hearts);

		estado.pause = false;
		World.Touch (corner);
		Assert.Equal (1, estado.hearts);
		Assert.Equal (-0.5f + Constants.sizeToJumpWhenHeartLost, Scenes.Player.transform.position.y, 4);
		Assert.False (Scenes.Player.GetComponent<ControladorPersonaje> ().lifeSprite.activeSelf);
		Assert.True (flash.GetBool ("FlashIt") && Scenes.Flash.GetComponent<AudioSource> ().isPlaying);
		Assert.False (Scenes.Flash.Triangle.activeSelf);
		World.Run (0.1f);
		Assert.False (flash.GetBool ("FlashIt"));
		Assert.True (Scenes.Flash.Triangle.activeSelf);

		World.Touch (corner);
		Assert.Equal (1, estado.hearts);
		Assert.True (Scenes.Fade.TextsDied.activeSelf);
	}

	[Fact]
	public void ANinjaStarKillsAtTheLastHeartButNotWhilePaused () {
		EstadoJuego estado = World.Menu ();
		estado.hearts = 1;
		World.Game ();
		GameObject star = new GameObject ("Star");
		star.AddComponent<NinjaStar> ();
		estado.pause = true;
		World.Touch (star);
		Assert.False (Scenes.Fade.TextsDied.activeSelf);
		estado.pause = false;
		World.Touch (star);
		Assert.True (Scenes.Fade.TextsDied.activeSelf);
	}

	[Fact]
	public void TheCameraRisesWithThePlayerAndNeverGoesDown () {
		World.Menu ();
		World.Game ();
		Transform camera = Camera.main.transform;
		foreach (float[] step in new[] { new[] { 1f, 0 }, new[] { 4f, 2.5f }, new[] { 2f, 2.5f } }) {
			Scenes.Player.transform.position = new Vector3 (0, step[0], 0);
			Engine.Step (World.Frame);
			Assert.Equal (step[1], camera.position.y, 4);
		}
	}
}
