using TMPro;
using UnityEngine;
using Xunit;

public class MenuAndObjectTests {

	[Fact]
	public void EachMenuScreenSetsTheScreenAndLightsAnimators () {
		World.Reset ();
		ScreenLightsColor colors = new GameObject ("Colors").AddComponent<ScreenLightsColor> ();
		colors.Screen = new GameObject ("Screen");
		colors.Lights = new GameObject ("Lights");
		Animator screen = colors.Screen.AddComponent<Animator> (), lights = colors.Lights.AddComponent<Animator> ();
		Engine.Step (World.Frame);
		string[] names = { "ShowMenuScreen", "ShowMMadnessScreen", "ShowSpiralScreen", "ShowMadnessFromSpiralScreen" };
		for (int i = names.Length - 1; i >= 0; i--) {
			World.Post (names[i]);
			Assert.Equal ((i, i), (screen.GetInteger ("ScreenToShow"), lights.GetInteger ("ScreenColor")));
		}
	}

	[Fact]
	public void AButtonIsPressedWhileTheButtonIsDown () {
		World.Reset ();
		GameObject button = new GameObject ("Button");
		Animator animator = button.AddComponent<Animator> ();
		button.AddComponent<AnimateClick> ();
		Engine.Pointer = button;
		Engine.Press ();
		Engine.Step (World.Frame);
		Assert.True (animator.GetBool ("ClickButton"));
		Engine.Release ();
		Engine.Step (World.Frame);
		Assert.False (animator.GetBool ("ClickButton"));
	}

	[Fact]
	public void TheBuyLivesButtonShowsTheModesOfferAndPostsOnAClick () {
		EstadoJuego estado = World.Menu ();
		ButtonLivesGameOver button = null;
		foreach ((int mode, string offer) in new[] { (Constants.MODE_GAME_NORMAL, "+10"), (1, "+1") }) {
			estado.modeGameSelected = mode;
			button = new GameObject ("BuyLives").AddComponent<ButtonLivesGameOver> ();
			button.text = new GameObject ("Text").AddComponent<TextMeshPro> ();
			Engine.Step (World.Frame);
			Assert.Equal (offer, button.text.text);
		}
		Listener listener = World.Listen ();
		World.Click (button.gameObject);
		Assert.Equal (new[] { "BuyLivesNotification" }, listener.heard);
	}

	[Fact]
	public void TheAmazonBuildDeactivatesItsListedObjects () {
		World.Reset ();
		GameObject listed = new GameObject ("Listed"), other = new GameObject ("Other");
		new GameObject ("Amazon").AddComponent<Amazon> ().objectToDesactivate = new[] { listed };
		Engine.Step (World.Frame);
		Assert.False (listed.activeSelf);
		Assert.True (other.activeSelf);
	}

	[Fact]
	public void TheDestructorDestroysOnlyObjectsTaggedDestroy () {
		World.Reset ();
		GameObject destructor = new GameObject ("Destructor");
		destructor.AddComponent<Destructor> ();
		GameObject doomed = new GameObject ("Doomed"), other = new GameObject ("Other");
		doomed.tag = "Destroy";
		Engine.Send (destructor, "OnTriggerEnter2D", doomed.AddComponent<Collider2D> ());
		Engine.Send (destructor, "OnTriggerEnter2D", other.AddComponent<Collider2D> ());
		Assert.True (doomed == null);
		Assert.False (other == null);
	}

	[Fact]
	public void TheGameStateKeepsBestScoresAndSignInAcrossARestartAndTheSlowestSecond () {
		EstadoJuego estado = World.Menu ();
		Assert.Equal (60, estado.lowFPS);
		World.Run (2.1f, 1 / 20f);
		World.Run (1.1f);
		Assert.Equal (20, estado.lowFPS);
		estado.maxScoreNormalMode = 12;
		estado.maxScoreExpertMode = 34;
		estado.UserLogged = true;
		estado.Guardar ();
		estado = World.Menu (World.Frame, Application.persistentDataPath);
		Assert.Equal ((12, 34, true), (estado.maxScoreNormalMode, estado.maxScoreExpertMode, estado.UserLogged));
	}
}
