/*
 * Handles HeartsDrecrease by taking one heart and playing its sound if sound is on, then flashes
 * the animator for 0.05 s before showing Triangle.
 */
using UnityEngine;
using System.Collections;

public class FlashItScript : MonoBehaviour
{
	private Animator animator;
	public GameObject Triangle;

	void Start(){
		
		NotificationCenter.DefaultCenter ().AddObserver (this, "HeartsDrecrease");

		// Triangle is already visible at start when fewer than two hearts remain.
		if (EstadoJuego.estadoJuego.hearts < 2) {
			Triangle.SetActive (true);
		}

	}

	private void HeartsDrecrease(Notification notification){

		EstadoJuego.estadoJuego.hearts--;

		if (EstadoJuego.estadoJuego.playSound) {
			GetComponent<AudioSource> ().Play ();
		}

		animator = GetComponent<Animator> ();
		animator.SetBool ("FlashIt", true);

		StartCoroutine (StopIt ());
	}

	IEnumerator StopIt(){
		yield return new WaitForSeconds (0.05f);
		animator.SetBool ("FlashIt", false);
		Triangle.SetActive (true);
	}
}
