/*
 * Follows the target upward only. Once the target is at y 1.5 or higher, this object sits 1.5
 * below the highest y reached, so reaching 4 and then falling to 3 keeps it at 2.5.
 */
using UnityEngine;

public class SeguirPersonaje : MonoBehaviour {
	public Transform personaje;
	private float pos;

	void Update () {
		if (personaje.position.y >= 1.5) {
			if(personaje.position.y>pos)
			pos=personaje.position.y;
			transform.position = new Vector3(transform.position.x, pos - 1.5f  , transform.position.z);
		}
			
		}
}
