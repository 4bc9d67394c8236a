/*
 * Coin pickup: on player contact it posts the coin score, plays its clip and destroys itself.
 */
using UnityEngine;

public class Coins : MonoBehaviour {
	
	public AudioClip itemSoundClip;
	public float itemSoundVolume = 1.0f;

	private void OnCollisionEnter2D(Collision2D collision)
	{
		
		if (collision.gameObject.tag == "Player") {
			NotificationCenter.DefaultCenter ().PostNotification (this, "IncreaseScore", Constants.ScoreCoin);

			// PlayClipAtPoint plays on its own temporary source, so the sound outlives the
			// destroyed coin.
			AudioSource.PlayClipAtPoint (itemSoundClip, Camera.main.transform.position, itemSoundVolume);
			Destroy (this.gameObject);
		}
	}
}
