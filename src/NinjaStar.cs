/*
 * When an object tagged Player touches this star while the game is not paused, it posts
 * HeartsDrecrease if more than one heart remains. Otherwise it posts PlayerDeath; for example, 2
 * hearts lose one and 1 heart ends the run.
 */
using UnityEngine;

public class NinjaStar : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && !EstadoJuego.estadoJuego.pause)
        {
            if (EstadoJuego.estadoJuego.hearts > 1)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "HeartsDrecrease");

            }
            else
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "PlayerDeath");
            }
				
        }
    }
}
