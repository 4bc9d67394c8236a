/*
 * Destroys every object tagged Destroy that enters this trigger.
 */
using UnityEngine;

public class Destructor : MonoBehaviour
{
	void OnTriggerEnter2D( Collider2D other ) {
		if( other.tag == "Destroy" ) {
			Destroy( other.gameObject );
		}
	}
}
