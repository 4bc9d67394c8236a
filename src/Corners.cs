/*
 * On player contact while unpaused, posts HeartsDrecrease if more than one heart remains,
 * otherwise PlayerDeath.
 */
using UnityEngine;

public class Corners : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.gameObject.tag == "Player") {
			if (!EstadoJuego.estadoJuego.pause) {
				// With exactly one heart left, the hit is fatal.
				if (EstadoJuego.estadoJuego.hearts > 1) {
					NotificationCenter.DefaultCenter ().PostNotification (this, "HeartsDrecrease");
				} else {
					NotificationCenter.DefaultCenter ().PostNotification (this, "PlayerDeath");
				}
			}
		}
	}
}
