/*
 * Shows the end-of-round overlay when it receives a PlayerDeath, LevelCompleted or BackButton
 * notification, which Start subscribes to by method name. Each handler pauses the game, tries to
 * show a banner, picks which text groups are active, and ends in ContinueLoading, which fills the
 * lives, score and progress texts and starts the screen animation. isShown, set by each handler,
 * stops later deaths or completions from opening the overlay again, and blockBackButton stops the
 * back-button overlay after a death or completion. Completing into level 5, 10 or 15 adds lives
 * through a coroutine that counts the lives text up step by step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class FadeInScreen : MonoBehaviour {

	public TextMeshPro txtTotal;
	public TextMeshPro txtLifes;
	public TextMeshPro txtLevelSelectedCompleted;
	public TextMeshPro txtLevelSelectedCompleted2;
	public TextMeshPro TxtPercentage;
	public TextMeshPro TxtReward;

	public Puntuacion puntuacion;
	public GameObject TextsBackButton;
	public GameObject TextsGameInfo;
	public GameObject TextsLevelCompleted;
	public GameObject TextsGameOver;
	public GameObject TextsDied;
	public GameObject ScreenToAnim;
	public GameObject QuadToAnim;
	public GameObject RegardTexts;

	private bool isShown;

	public AudioClip AudioGameOver;
	public AudioClip AudioLevelCompleted;
	public AudioClip AudioReward;

	/// <summary>
	/// Static, so one value is shared by every instance; it is set when a completion moves
	/// levelSelected to 20 or more.
	/// </summary>
	public static bool windGame = false;

	private bool blockBackButton;

	void Start(){

		// The quad stays hidden until ContinueLoading shows the overlay.
		QuadToAnim.SetActive (false);
		NotificationCenter.DefaultCenter ().AddObserver (this, "PlayerDeath");
		NotificationCenter.DefaultCenter ().AddObserver (this, "LevelCompleted");
		NotificationCenter.DefaultCenter ().AddObserver (this, "BackButton");

	}

	private void PlayerDeath(Notification notification){

		if (!isShown) {
			blockBackButton = true;
			// Any exception while showing the banner, such as a missing bannerAdsFlow instance, is
			// logged and the overlay still opens.
			try {

				BannerAdsFlow.bannerAdsFlow.ShowBanner ();

			} catch (Exception e) {

				Debug.Log ("ERROR BANNER BannerAdsFlow.bannerAdsFlow.ShowBanner (); is null " + e.Message);

			}

			// Pausing stops the character's jump input and ground checks, and stops Corners from
			// posting further hits.
			EstadoJuego.estadoJuego.pause = true;
			isShown = true;

			TextsGameInfo.SetActive (true);
			TextsBackButton.SetActive (false);

			if (EstadoJuego.estadoJuego.playSound) {
				GetComponent<AudioSource> ().clip = AudioGameOver;
				GetComponent<AudioSource> ().Play ();
			}

			// The death costs a life before the count is tested: 1 life becomes 0 and shows game
			// over, while 3 becomes 2 and shows the died texts.
			EstadoJuego.estadoJuego.lifes--;

			if (EstadoJuego.estadoJuego.lifes <= 0) {

				// The best score is only compared and saved when the last life is gone.
				StoreScore ();

				txtTotal.text = puntuacion.puntuacion.ToString();

				TextsDied.SetActive (false);
				TextsLevelCompleted.SetActive (false);
				RegardTexts.SetActive (false);
				TextsGameOver.SetActive (true);

				if (EstadoJuego.estadoJuego.modeGameSelected == Constants.MODE_GAME_NORMAL) {

					Utils.AnaliticsEvent ("GameOver", "NORMAL MODE", EstadoJuego.estadoJuego.levelSelected.ToString ());

				} else {

					Utils.AnaliticsEvent ("GameOver", "EXPERT MODE", EstadoJuego.estadoJuego.levelSelected.ToString ());
				}

			} else {
				TextsDied.SetActive (true);
				TextsLevelCompleted.SetActive (false);
				TextsGameOver.SetActive (false);
				RegardTexts.SetActive (false);
			}

				
			ContinueLoading ();
		}

	}

	private void LevelCompleted(Notification notification){

		if (!isShown) {
			blockBackButton = true;
			try {
				
				BannerAdsFlow.bannerAdsFlow.ShowBanner ();

			} catch (Exception e) {

				Debug.Log ("ERROR BANNER BannerAdsFlow.bannerAdsFlow.ShowBanner (); is null " + e.Message);

			}
			EstadoJuego.estadoJuego.pause = true;
			// levelSelected advances before the text is built, so the shown number is the new
			// value: finishing from 4 shows "Level 5 Completed" and triggers the 25% reward.
			EstadoJuego.estadoJuego.levelSelected += 1;
			isShown = true;

			TextsGameInfo.SetActive (true);
			TextsBackButton.SetActive (false);

			txtLevelSelectedCompleted.text = "Level " + EstadoJuego.estadoJuego.levelSelected + " Completed";

			TextsDied.SetActive (false);
			TextsLevelCompleted.SetActive (true);
			RegardTexts.SetActive (false);
			TextsGameOver.SetActive (false);

			// At 5, 10 or 15 the reward screen and its own sound replace the completed texts and
			// the normal completion clip.
			if (EstadoJuego.estadoJuego.levelSelected == 5 || EstadoJuego.estadoJuego.levelSelected == 10 || EstadoJuego.estadoJuego.levelSelected == 15) {

				activeRewardScreen ();

			} else {

				if (EstadoJuego.estadoJuego.playSound) {
					GetComponent<AudioSource> ().clip = AudioLevelCompleted;
					GetComponent<AudioSource> ().volume = 1;
					GetComponent<AudioSource> ().Play ();
				}
			}

			// At 20 or more the completed texts become the world-finished message, the best score
			// is stored and windGame is set.
			if (EstadoJuego.estadoJuego.levelSelected >= 20) {

				txtLevelSelectedCompleted.text = "You completed the whole Maddness world \nbe ready for Spiral Sky World";
				txtLevelSelectedCompleted.fontSize = 2.8f;
				txtLevelSelectedCompleted2.text = "Congratulations";
				txtLevelSelectedCompleted2.fontSize = 7f;

				StoreScore ();

				if (EstadoJuego.estadoJuego.modeGameSelected == Constants.MODE_GAME_NORMAL) {

					Utils.AnaliticsEvent ("Win", "NORMAL MODE", "Lives: " + EstadoJuego.estadoJuego.lifes);

				} else {

					Utils.AnaliticsEvent ("Win", "EXPERT MODE", "Lives: " + EstadoJuego.estadoJuego.lifes);
				}

				windGame = true;

			}

			ContinueLoading ();
		}	
	}


	/// <summary>
	/// Compares the running score with the stored best for the selected mode and, only when it is
	/// higher, saves it through Guardar and reports it to that mode's leaderboard; the report
	/// callback ignores its result.
	/// </summary>
	private void StoreScore(){

		if (EstadoJuego.estadoJuego.modeGameSelected == Constants.MODE_GAME_NORMAL) {

			if (puntuacion.puntuacion > EstadoJuego.estadoJuego.maxScoreNormalMode) {

				EstadoJuego.estadoJuego.maxScoreNormalMode = puntuacion.puntuacion;
				EstadoJuego.estadoJuego.Guardar ();

				Social.ReportScore(EstadoJuego.estadoJuego.maxScoreNormalMode, "LEADERBOARD_NORMAL_MODE_ID", success => { });
			}

		} else {

			if (puntuacion.puntuacion > EstadoJuego.estadoJuego.maxScoreExpertMode) {

				EstadoJuego.estadoJuego.maxScoreExpertMode = puntuacion.puntuacion;
				EstadoJuego.estadoJuego.Guardar ();

				Social.ReportScore(EstadoJuego.estadoJuego.maxScoreExpertMode, "LEADERBOARD_EXPERT_MODE_ID", success => { });
			}
		}

	}

	/// <summary>
	/// Reached only with levelSelected at 5, 10 or 15, so one switch case always sets the reward
	/// text.
	/// </summary>
	private void activeRewardScreen(){
		
		if (EstadoJuego.estadoJuego.playSound) {
			GetComponent<AudioSource> ().clip = AudioReward;
			GetComponent<AudioSource> ().Play ();
		}

		switch (EstadoJuego.estadoJuego.levelSelected) {
		case 5:

			TxtReward.text = "You Reach 25%";

			break;
		case 10:

			TxtReward.text = "You Reach 50%";

			break;
		case 15:

			TxtReward.text = "You Reach 75%";

             break;
		}

		RegardTexts.SetActive (true);
		TextsLevelCompleted.SetActive (false);

		StartCoroutine (AddFiveLifes ());
	}

	/// <summary>
	/// Adds Constants.lifesToAdd to the stored lives before the first yield, then after 0.35 s
	/// counts the lives text up from the old value, one every 0.05 s. If the old count were 3 and
	/// lifesToAdd were 5, the text would show 4, 5, 6, 7, 8.
	/// </summary>
	IEnumerator AddFiveLifes(){
	
		int LifesToAdd = Constants.lifesToAdd;
		int LifesToShow = EstadoJuego.estadoJuego.lifes;
		// This runs before the first yield inside StartCoroutine, so ContinueLoading, called
		// afterwards, already reads the raised total.
		EstadoJuego.estadoJuego.lifes += LifesToAdd;

		yield return new WaitForSeconds(0.35f);

		while (LifesToAdd > 0) { 

			LifesToShow++;
			LifesToAdd--;

			txtLifes.text = LifesToShow.ToString ();

			yield return new WaitForSeconds (0.05f);
		}

	}

	/// <summary>
	/// Ignored once a death or completion has shown the overlay; otherwise it pauses and shows the
	/// back-button texts instead of the game info.
	/// </summary>
	private void BackButton(Notification notification){

		if (!blockBackButton) {

			try {

				BannerAdsFlow.bannerAdsFlow.ShowBanner ();

			} catch (Exception e) {

				Debug.Log ("ERROR BANNER BannerAdsFlow.bannerAdsFlow.ShowBanner (); is null " + e.Message);

			}

			EstadoJuego.estadoJuego.pause = true;
			// Setting isShown here also stops a later death or completion from opening its
			// overlay.
			isShown = true;

			TextsGameInfo.SetActive (false);
			TextsBackButton.SetActive (true);

			ContinueLoading ();
		}
	}

	/// <summary>
	/// Final step of every handler: requests an interstitial, writes progress as levelSelected
	/// times 5 percent (10 gives 50%), the lives and currentScore, then sets ShowIt on the screen
	/// animator and shows the quad.
	/// </summary>
	private void ContinueLoading(){
		InterstitialAdsFlow.interstitialAdsFlow.ShowAd (false);	

		TxtPercentage.text = (EstadoJuego.estadoJuego.levelSelected * 5) + "%";

		txtLifes.text = EstadoJuego.estadoJuego.lifes.ToString ();
		txtTotal.text = EstadoJuego.estadoJuego.currentScore.ToString ();

		Animator anim = ScreenToAnim.GetComponent<Animator> ();
		anim.SetBool ("ShowIt", true);
		QuadToAnim.SetActive (true);
	}
}
