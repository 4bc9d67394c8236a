using UnityEngine;

public class Amazon : MonoBehaviour {
	
	/// <summary>
	/// Filled in from the Inspector.
	/// </summary>
	public GameObject[] objectToDesactivate;

	void Start () 
	{
	}

	void Update () 
	{
	}
}
