using UnityEngine;

public class Amazon : MonoBehaviour {
	
	/// <summary>
	/// Filled in from the Inspector.
	/// </summary>
	public GameObject[] objectToDesactivate;

	void Start () 
	{
		// What doesn't apply to the Amazon build is switched off.
		foreach (GameObject objeto in objectToDesactivate) {
			objeto.SetActive (false);
		}
	}

	void Update () 
	{
	}
}
