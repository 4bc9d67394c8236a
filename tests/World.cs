using System;
using System.Collections.Generic;
using System.IO;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the app on the stand-ins as the example does, and drives it as a player would.</summary>
public static class World {
	public const float Frame = 1 / 60f;

	public static EstadoJuego Estado { get { return EstadoJuego.estadoJuego; } }

	/// <summary>A fresh start: no objects, services as new; the data folder kept if given.</summary>
	public static void Reset (string dataPath = null) {
		Engine.Reset ();
		Application.persistentDataPath = dataPath ?? Path.Combine (Path.GetTempPath (), "tests-" + Guid.NewGuid ().ToString ("N"));
		Social.Active = null;
		PlayGamesPlatform.Instance = new PlayGamesPlatform ();
		GoogleAnalytics.instance = new GoogleAnalytics ();
		InterstitialAd.NoFill = false;
		InterstitialAd.Shown = 0;
		BannerView.Views.Clear ();
		FadeInScreen.windGame = false;
		Scenes.Register ();
	}

	/// <summary>The app started: the menu loaded and played for a second at that frame length.</summary>
	public static EstadoJuego Menu (float frame = Frame, string dataPath = null) {
		Reset (dataPath);
		Application.LoadLevel ("MenuScene");
		Run (1.05f, frame);
		return Estado;
	}

	/// <summary>The game scene loaded and started.</summary>
	public static void Game () {
		Application.LoadLevel ("GameScene");
		Engine.Step (Frame);
	}

	public static void Run (float seconds, float frame = Frame) {
		for (float t = 0; t < seconds; t += frame) {
			Engine.Step (frame);
		}
	}

	public static void Click (GameObject target) {
		Engine.Pointer = target;
		Engine.Press ();
		Engine.Step (Frame);
		Engine.Release ();
		Engine.Step (Frame);
	}

	/// <summary>The player touches the object, as the physics would report it.</summary>
	public static void Touch (GameObject target) {
		Engine.Send (target, "OnCollisionEnter2D", new Collision2D (Scenes.Player));
	}

	public static void Post (string name) {
		NotificationCenter.DefaultCenter ().PostNotification (null, name);
	}

	public static void SignIn () {
		Social.localUser.Authenticate (success => { });
	}

	public static List<string> Sent () {
		return GoogleAnalytics.instance.Sent.ConvertAll (hit => hit.ToString ());
	}

	public static Listener Listen () {
		Listener listener = new GameObject ("Listener").AddComponent<Listener> ();
		foreach (string name in new[] { "LevelCompleted", "BuyLivesNotification", "SocialLocalUserAuthenticated" }) {
			NotificationCenter.DefaultCenter ().AddObserver (listener, name);
		}
		return listener;
	}
}

public class Listener : MonoBehaviour {
	public List<string> heard = new List<string> ();

	void LevelCompleted (Notification notification) { heard.Add (notification.name); }

	void BuyLivesNotification (Notification notification) { heard.Add (notification.name); }

	void SocialLocalUserAuthenticated (Notification notification) { heard.Add (notification.name); }
}
