/*
 * Counts one jump and posts the jump score the first time the player hits this block.
 */
using UnityEngine;

public class Bloque : MonoBehaviour {

	private bool HaColisionadoConElJugador;

	private void OnCollisionEnter2D(Collision2D collision)
	{

		// The flag makes any later hits on the same block add nothing.
		if (!HaColisionadoConElJugador) {
			if (collision.gameObject.tag == "Player") {
				HaColisionadoConElJugador = true;
				EstadoJuego.estadoJuego.currentJump++;

				NotificationCenter.DefaultCenter ().PostNotification (this, "IncreaseScore", Constants.ScoreJump);
			}
		}
	}
}
