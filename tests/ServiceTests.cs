/*
 * Tests the achievement, leaderboard, ad and analytics behavior by driving the app through World,
 * as a player would. Each test starts from World.Menu or World.Reset, sets fields on the shared
 * EstadoJuego, loads scenes, posts notifications, clicks buttons or steps frames. It then checks
 * what PlayGamesPlatform, the ad classes and GoogleAnalytics recorded. The services are static and
 * shared, so a test that skipped the reset would see the previous test's reports, scores and ads.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServiceTests {
	/// <summary>
	/// The achievement id the tests expect to read back as 100 after level 4 is completed with the
	/// menu's default lives and mode.
	/// </summary>
	const string Reach25 = "ACHIEVEMENT_REACH_25_10_ID";

	/// <summary>
	/// Completes level 4 before any sign-in, which leaves this achievement's report pending for the
	/// caller to flush later.
	/// </summary>
	static EstadoJuego MenuWithPendingReach25 () {
		EstadoJuego estado = World.Menu ();
		estado.levelSelected = 4;
		World.Game ();
		World.Post ("LevelCompleted");
		return estado;
	}

	[Fact]
	public void CompletedLevelsReportAchievementsByLevelLivesAndMode () {
		EstadoJuego estado = World.Menu ();
		World.SignIn ();
		// Each tuple sets level, lives and mode before a fresh game scene. Assert.Equal compares
		// in order, so each completion must add exactly one key, in this sequence.
		foreach ((int level, int lifes, int mode) in new[] { (4, 9, 0), (9, 15, 1), (19, 10, 0) }) {
			estado.levelSelected = level;
			estado.lifes = lifes;
			estado.modeGameSelected = mode;
			World.Game ();
			World.Post ("LevelCompleted");
		}
		Assert.Equal (new[] { "ACHIEVEMENT_REACH_50_15_ID", "ACHIEVEMENT_REACH_50_EXPERT_ID", "ACHIEVEMENT_NORMAL_MODE_ID" },
			PlayGamesPlatform.Instance.Achievements.Keys);
	}

	[Fact]
	public void AFailedReportIsKeptAndSentWhenTheAchievementsButtonSignsIn () {
		EstadoJuego estado = MenuWithPendingReach25 ();
		PlayGamesPlatform platform = PlayGamesPlatform.Instance;
		// With sign-in refused, the click must neither show the achievements UI nor send the kept
		// report.
		platform.RefuseSignIn = true;
		World.Click (Scenes.Achievements.gameObject);
		Assert.Equal (0, platform.AchievementsUIShown);
		platform.RefuseSignIn = false;
		// This click signs in, sends the kept report and then shows the UI once.
		World.Click (Scenes.Achievements.gameObject);
		Assert.Equal (100, platform.Achievements[Reach25]);
		Assert.Equal (1, platform.AchievementsUIShown);
		Assert.True (estado.UserLogged);

		// Once sent it is no longer kept.
		PlayGamesPlatform.Instance = new PlayGamesPlatform ();
		PlayGamesPlatform.Activate ();
		World.SignIn ();
		// On a new platform, a fresh authentication must find nothing left to send.
		World.Post ("SocialLocalUserAuthenticated");
		Assert.Empty (PlayGamesPlatform.Instance.Achievements);
	}

	/// <summary>The service as it is on a device: a report's callback comes later, not at once.</summary>
	class LateCallbacks : UnityEngine.SocialPlatforms.ISocialPlatform {
		/// <summary>
		/// Captured reports, each forwarding to PlayGamesPlatform.Instance only when the test
		/// invokes it, so the game carries on before any result arrives.
		/// </summary>
		public readonly List<System.Action> pending = new List<System.Action> ();
		public UnityEngine.SocialPlatforms.ILocalUser localUser { get { return PlayGamesPlatform.Instance.localUser; } }
		public void ReportProgress (string id, double progress, System.Action<bool> callback) {
			pending.Add (() => PlayGamesPlatform.Instance.ReportProgress (id, progress, callback));
		}
		public void ReportScore (long score, string board, System.Action<bool> callback) { }
		public void ShowAchievementsUI () { }
		public void ShowLeaderboardUI () { }
	}

	[Fact]
	public void AReportThatFailsAfterTheSaveIsKeptAndSentAfterSignIn () {
		EstadoJuego estado = World.Menu ();
		LateCallbacks late = new LateCallbacks ();
		// Replacing Social.Active makes the level completion queue its report here instead of
		// sending it.
		Social.Active = late;
		estado.levelSelected = 4;
		World.Game ();
		World.Post ("LevelCompleted");
		// The queued reports run only now, after the completion has been handled, and fail because
		// nobody is signed in.
		late.pending.ForEach (report => report ());
		// Activate puts the platform back in place of LateCallbacks, so the resend after sign-in
		// reaches it directly.
		PlayGamesPlatform.Activate ();
		World.SignIn ();
		World.Post ("SocialLocalUserAuthenticated");
		Assert.Equal (100, PlayGamesPlatform.Instance.Achievements[Reach25]);
	}

	[Fact]
	public void AReloadedMenuKeepsTheFirstAchievementsControllerAndItsPendingFlag () {
		MenuWithPendingReach25 ();
		// After a reload, Scenes.Achievements is expected to be null, yet the first controller
		// must still send its pending report on sign-in.
		Application.LoadLevel ("MenuScene");
		Engine.Step (World.Frame);
		Assert.True (Scenes.Achievements == null);
		World.SignIn ();
		World.Post ("SocialLocalUserAuthenticated");
		Assert.Equal (100, PlayGamesPlatform.Instance.Achievements[Reach25]);
	}

	[Fact]
	public void AnAchievementsFileHoldingAnotherTypeIsRefused () {
		World.Reset ();
		using (FileStream file = File.Create (Application.persistentDataPath + "/achivements.dat")) {
			// Any type other than the one the controller expects in this file must make adding the
			// component throw.
			new BinaryFormatter ().Serialize (file, new List<string> { "x" });
		}
		Assert.Throws<SerializationException> (() => new GameObject ("Achievements").AddComponent<AchivController> ());
	}

	[Fact]
	public void APlayerWhoSignedInBeforeIsSignedInAgainAtStartAndPendingAchievementsAreSent () {
		EstadoJuego estado = MenuWithPendingReach25 ();
		estado.UserLogged = true;
		// The state is saved with UserLogged set, and the app restarts on the same data folder. It
		// must sign in without a click and send the pending report.
		estado.Guardar ();
		World.Menu (World.Frame, Application.persistentDataPath);
		Assert.True (Social.localUser.authenticated);
		Assert.Equal (100, PlayGamesPlatform.Instance.Achievements[Reach25]);
	}

	[Fact]
	public void TheLeaderboardButtonSignsInReportsBothBestScoresAndShowsTheBoards () {
		EstadoJuego estado = World.Menu ();
		estado.maxScoreNormalMode = 30;
		estado.maxScoreExpertMode = 20;
		GameObject button = new GameObject ("Leaderboards");
		button.AddComponent<LeaderBoardController> ();
		Listener listener = World.Listen ();
		PlayGamesPlatform platform = PlayGamesPlatform.Instance;
		// A refused sign-in must report no scores, show no board and leave UserLogged false.
		platform.RefuseSignIn = true;
		World.Click (button);
		Assert.Equal (0, platform.LeaderboardUIShown);
		Assert.False (estado.UserLogged);
		platform.RefuseSignIn = false;
		World.Click (button);
		Assert.Equal (new Dictionary<string, long> { { "LEADERBOARD_NORMAL_MODE_ID", 30 }, { "LEADERBOARD_EXPERT_MODE_ID", 20 } }, platform.Scores);
		Assert.Equal (1, platform.LeaderboardUIShown);
		Assert.True (estado.UserLogged);
		// The listener subscribes to three names, but only the successful click's authentication
		// must be heard, once.
		Assert.Equal (new[] { "SocialLocalUserAuthenticated" }, listener.heard);
	}

	[Fact]
	public void OneBannerShowsAtStartHidesInPlayAndShowsOnEndScreensOnlyWithAds () {
		EstadoJuego estado = World.Menu ();
		new GameObject ("BannerAds").AddComponent<BannerAdsFlow> ();
		Engine.Step (World.Frame);
		BannerView banner = BannerView.Views.Single ();
		Assert.True (banner.IsShowing && banner.Size == AdSize.SmartBanner);
		World.Game ();
		Assert.False (banner.IsShowing);
		World.Post ("PlayerDeath");
		Assert.True (banner.IsShowing);
		// With ads turned off, a later death screen must leave the banner hidden.
		estado.ShowAds = false;
		World.Game ();
		World.Post ("PlayerDeath");
		Assert.False (banner.IsShowing);
	}

	[Fact]
	public void TheInterstitialShowsOnAnEndScreenOnlyOnceReadyThenLoadsAgain () {
		World.Menu ();
		// Each pass is a death, a check, then a wait. 46 s after an ad the count holds, and after
		// 92 s it rises.
		foreach (int shown in new[] { 0, 1, 1, 2 }) {
			World.Game ();
			World.Post ("PlayerDeath");
			Assert.Equal (shown, InterstitialAd.Shown);
			World.Run (shown == 0 ? 90 : 46, 1);
		}
	}

	[Fact]
	public void AFailedInterstitialLoadIsRetriedOnceAndAdsStayNinetySecondsApart () {
		World.Reset ();
		// The first interstitial load gets no fill. The 91 s run lets the retry fall due with fill
		// restored.
		InterstitialAd.NoFill = true;
		Application.LoadLevel ("MenuScene");
		World.Run (91, 1);
		InterstitialAd.NoFill = false;
		// A death every 31 s: the retry's ad is ready at the fourth, the next 90 s after it.
		foreach (int shown in new[] { 0, 0, 0, 1, 1, 1, 2 }) {
			World.Game ();
			World.Post ("PlayerDeath");
			Assert.Equal (shown, InterstitialAd.Shown);
			// Deaths fall at 0, 31, 62, 93, 124, 155 and 186 s. The ad shows at 93, and 186 is the
			// first death at least 90 s after it.
			World.Run (31, 1);
		}
	}

	[Fact]
	public void ClosingTheAppShowsAnAdThenSeeYouSceneElseQuitsAndWithoutAdsOnlyQuits () {
		World.Menu ();
		// Closing with an ad ready shows it, loads SeeYouScene and quits.
		InterstitialAdsFlow.interstitialAdsFlow.ShowAd (true);
		Assert.Equal ((1, "SeeYouScene", true), (InterstitialAd.Shown, Application.loadedLevelName, Engine.HasQuit));

		World.Reset ();
		InterstitialAd.NoFill = true;
		Application.LoadLevel ("MenuScene");
		Engine.Step (World.Frame);
		// With no fill, the menu stays loaded and the app still quits.
		InterstitialAdsFlow.interstitialAdsFlow.ShowAd (true);
		Assert.Equal ((0, "MenuScene", true), (InterstitialAd.Shown, Application.loadedLevelName, Engine.HasQuit));

		EstadoJuego estado = World.Menu ();
		estado.ShowAds = false;
		World.Run (91, 1);
		World.Game ();
		World.Post ("PlayerDeath");
		// With ads off, nothing shows even after 91 s, and the game scene stays.
		InterstitialAdsFlow.interstitialAdsFlow.ShowAd (true);
		Assert.Equal ((0, "GameScene", true), (InterstitialAd.Shown, Application.loadedLevelName, Engine.HasQuit));
	}

	[Fact]
	public void OneRectangleFlowShowsAndHidesItsBannerOnRequest () {
		World.Reset ();
		RectangleAdsFlow flow = new GameObject ("Rectangle").AddComponent<RectangleAdsFlow> ();
		Engine.Step (World.Frame);
		// A second flow must neither replace the first nor add a second banner.
		new GameObject ("Rectangle").AddComponent<RectangleAdsFlow> ();
		Engine.Step (World.Frame);
		Assert.Same (flow, RectangleAdsFlow.rectangleAdsFlow);
		BannerView rectangle = BannerView.Views.Single ();
		// The rectangle starts hidden until ShowRectangleBanner is called.
		Assert.False (rectangle.IsShowing);
		flow.ShowRectangleBanner ();
		Assert.True (rectangle.IsShowing && rectangle.Size == AdSize.MediumRectangle);
		flow.HideRectangleBanner ();
		Assert.False (rectangle.IsShowing);
		flow.ShowRectangleBanner ();
		Assert.True (rectangle.IsShowing);
	}

	[Fact]
	public void AnalyticsGetsALevelHitAtStart () {
		World.Menu ();
		new GameObject ("Analytics").AddComponent<Analize> ();
		Engine.Step (World.Frame);
		// One frame after the component is added, exactly one hit naming the loaded scene must
		// have been sent.
		Assert.Equal (new[] { "level MenuScene" }, World.Sent ());
	}
}
