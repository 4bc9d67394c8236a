/*
 * Labels the lives button by game mode and posts BuyLivesNotification when the left mouse button
 * is released over it.
 */
using UnityEngine;
using TMPro;

public class ButtonLivesGameOver : MonoBehaviour {

	public TextMeshPro text;

	// Use this for initialization
	void Start () {
		if (EstadoJuego.estadoJuego.modeGameSelected == Constants.MODE_GAME_NORMAL) {
			text.text = "+10";
		} else {
			text.text = "+1";
		}
	}
	
	void OnMouseOver () {

		if (Input.GetMouseButtonUp (0)) {

			NotificationCenter.DefaultCenter ().PostNotification (this, "BuyLivesNotification");

		}
	}
}
