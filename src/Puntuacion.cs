/*
 * Shows score, level number and lives from the shared game state, and adds each IncreaseScore
 * notification's amount to the score.
 */
using UnityEngine;
using TMPro;

public class Puntuacion : MonoBehaviour {

    public int puntuacion;
	public TextMeshPro score;
    public TextMeshPro level;
    public TextMeshPro lifes;
	// Use this for initialization
	void Start () {
        puntuacion = EstadoJuego.estadoJuego.currentScore;
        NotificationCenter.DefaultCenter().AddObserver(this, "IncreaseScore");
        level.text = (EstadoJuego.estadoJuego.levelSelected+1).ToString();
        lifes.text=EstadoJuego.estadoJuego.lifes.ToString();
		actualizarMarcador ();
	}
    /// <summary>
    /// notification.data must hold a boxed int or the cast throws. The new total is also written to
    /// the shared state.
    /// </summary>
    void IncreaseScore(Notification notification) {
        puntuacion+=(int)notification.data;
        EstadoJuego.estadoJuego.currentScore=puntuacion;
        actualizarMarcador();
    }
    void actualizarMarcador() {
        score.text = puntuacion.ToString();
    }
}
