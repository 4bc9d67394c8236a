using GooglePlayGames;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ScreenTests {

	[Fact]
	public void ADeathSpendsALifeAndShowsTheDiedViewOnce () {
		EstadoJuego estado = World.Menu ();
		World.Game ();
		World.Post ("PlayerDeath");
		World.Post ("PlayerDeath");
		FadeInScreen fade = Scenes.Fade;
		Assert.Equal (9, estado.lifes);
		Assert.True (estado.pause && fade.TextsDied.activeSelf && fade.TextsGameInfo.activeSelf);
		Assert.False (fade.TextsGameOver.activeSelf || fade.TextsBackButton.activeSelf);
		Assert.Equal ("9", fade.txtLifes.text);
		Assert.True (BannerView.Views[0].IsShowing);
		Assert.True (fade.ScreenToAnim.GetComponent<Animator> ().GetBool ("ShowIt") && fade.QuadToAnim.activeSelf);
	}

	[Fact]
	public void AtTheLastLifeTheGameIsOverAndTheBestScoreGoesToTheLeaderboardButtonsBoard () {
		EstadoJuego estado = World.Menu ();
		World.SignIn ();
		estado.lifes = 1;
		World.Game ();
		NotificationCenter.DefaultCenter ().PostNotification (null, "IncreaseScore", 40);
		World.Post ("PlayerDeath");
		Assert.True (Scenes.Fade.TextsGameOver.activeSelf && !Scenes.Fade.TextsDied.activeSelf);
		Assert.Equal (40, estado.maxScoreNormalMode);
		Assert.Equal (40, PlayGamesPlatform.Instance.Scores["LEADERBOARD_NORMAL_MODE_ID"]);
		Assert.Contains ("event GameOver / NORMAL MODE / 0", World.Sent ());
	}

	[Fact]
	public void ACompletedLevelAdvancesAndRewardsLivesOnlyAtFiveTenAndFifteen () {
		EstadoJuego estado = World.Menu ();
		estado.levelSelected = 5;
		World.Game ();
		World.Post ("LevelCompleted");
		FadeInScreen fade = Scenes.Fade;
		Assert.Equal ("Level 6 Completed", fade.txtLevelSelectedCompleted.text);
		Assert.Equal ("30%", fade.TxtPercentage.text);
		Assert.True (fade.TextsLevelCompleted.activeSelf && !fade.RegardTexts.activeSelf);
		Assert.Equal (10, estado.lifes);

		estado.levelSelected = 9;
		World.Game ();
		World.Post ("LevelCompleted");
		fade = Scenes.Fade;
		Assert.True (fade.RegardTexts.activeSelf && !fade.TextsLevelCompleted.activeSelf);
		Assert.Equal ("You Reach 50%", fade.TxtReward.text);
		Assert.Equal (15, estado.lifes);
		World.Run (0.37f);
		Assert.Equal ("11", fade.txtLifes.text);
		World.Run (0.3f);
		Assert.Equal ("15", fade.txtLifes.text);
	}

	[Fact]
	public void PauseShowsThePauseViewButNotOverAnEndScreen () {
		EstadoJuego estado = World.Menu ();
		World.Game ();
		GameObject button = new GameObject ("Pause");
		button.AddComponent<PauseButton> ();
		World.Click (button);
		Assert.True (estado.pause && Scenes.Fade.TextsBackButton.activeSelf && !Scenes.Fade.TextsGameInfo.activeSelf);

		World.Game ();
		button = new GameObject ("Pause");
		button.AddComponent<PauseButton> ();
		World.Post ("PlayerDeath");
		World.Click (button);
		Assert.True (Scenes.Fade.TextsDied.activeSelf && !Scenes.Fade.TextsBackButton.activeSelf);
	}

	[Fact]
	public void AClickAfterAThirdOfASecondGoesOnWithFullHearts () {
		EstadoJuego estado = World.Menu ();
		World.Game ();
		estado.hearts = 1;
		World.Post ("LevelCompleted");
		FadeInScreen fade = Scenes.Fade;
		World.Run (0.2f);
		World.Click (fade.TextsLevelCompleted);
		Assert.Same (fade, Scenes.Fade);
		World.Run (0.2f);
		World.Click (fade.TextsLevelCompleted);
		Assert.NotSame (fade, Scenes.Fade);
		Assert.Equal ("GameScene", Application.loadedLevelName);
		Assert.Equal ((1, Constants.hearts), (estado.levelSelected, estado.hearts));
	}

	[Fact]
	public void WinningTheWorldStoresTheScoreAndTheNextClickStartsANewRunFromTheMenu () {
		EstadoJuego estado = World.Menu ();
		estado.levelSelected = 19;
		estado.lifes = 4;
		World.Game ();
		NotificationCenter.DefaultCenter ().PostNotification (null, "IncreaseScore", 70);
		World.Post ("LevelCompleted");
		Assert.Equal ("Congratulations", Scenes.Fade.txtLevelSelectedCompleted2.text);
		Assert.True (FadeInScreen.windGame);
		Assert.Contains ("event Win / NORMAL MODE / Lives: 4", World.Sent ());

		World.Run (0.4f);
		World.Click (Scenes.Fade.TextsLevelCompleted);
		Assert.Equal ("MenuScene", Application.loadedLevelName);
		Assert.False (FadeInScreen.windGame);
		Assert.Same (estado, EstadoJuego.estadoJuego);
		Assert.Equal ((0, 0, Constants.lifes, 70), (estado.levelSelected, estado.currentScore, estado.lifes, estado.maxScoreNormalMode));
	}

	[Fact]
	public void TheRewardScreenShowsTheBonusThenOnAClickTheLevelCompleteView () {
		EstadoJuego estado = World.Menu ();
		estado.levelSelected = 4;
		World.Game ();
		World.Post ("LevelCompleted");
		Engine.Step (World.Frame);
		GameObject rewardView = Scenes.Fade.RegardTexts;
		RewardScreen reward = rewardView.GetComponent<RewardScreen> ();
		Assert.Equal ("+5", reward.textTochange1.text);
		Assert.Equal ("You reach \n25%", reward.textTochange2.text);
		World.Click (rewardView);
		Assert.True (rewardView.activeSelf);
		World.Run (0.3f);
		World.Click (rewardView);
		Assert.True (Scenes.Fade.TextsLevelCompleted.activeSelf && !rewardView.activeSelf);
	}
}
