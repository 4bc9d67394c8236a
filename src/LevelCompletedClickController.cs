/*
 * Handles a click on the level-finished screen. A mouse release over the collider counts only
 * after a 0.3-second delay. If FadeInScreen.windGame is set, the state is reset and the menu
 * loads. Otherwise jumps, pause and hearts are reset and the game scene reloads.
 */
using UnityEngine;
using System.Collections;

public class LevelCompletedClickController : MonoBehaviour
{
    private bool delay = true;
    void Start()
    {
        if (delay)
        {
            StartCoroutine(DelayClick());
        }
    }

    void OnMouseOver()
    { 

        if (Input.GetMouseButtonUp(0) && !delay)
        {
            if (FadeInScreen.windGame)
            {
                EstadoJuego.estadoJuego.RestartGame();
                Application.LoadLevel("MenuScene");//then go to menu

            }
            else
            {
                EstadoJuego.estadoJuego.currentJump = 0;
                EstadoJuego.estadoJuego.pause = true;
                EstadoJuego.estadoJuego.hearts = Constants.hearts;
                Application.LoadLevel("GameScene");
            }
            
        }
    }
    IEnumerator DelayClick()
    {
        yield return new WaitForSeconds(0.3f);
        delay = false;
    }
}
