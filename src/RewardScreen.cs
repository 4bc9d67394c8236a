/*
 * Fills in the reward texts and, on a click released after a 0.3-second delay, hides itself and
 * shows the level-complete screen.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class RewardScreen : MonoBehaviour {
    public GameObject levelCompleteScreen;
	public TextMeshPro textTochange1;
	public TextMeshPro textTochange2;
	private bool delay = true;
	// Use this for initialization
	void Start () {
		if (delay){
			StartCoroutine(DelayClick());
		}
		textTochange1.text = "+" + Constants.lifesToAdd.ToString();	
		// The percentage is levelSelected times 5, so level index 4 shows 20%.
		textTochange2.text = "You reach \n" + (EstadoJuego.estadoJuego.levelSelected * 5).ToString ()+"%";
	}
	void OnMouseOver()
	{ 
		
		if (Input.GetMouseButtonUp(0) && !delay)
		{
            levelCompleteScreen.SetActive(true);
            this.gameObject.SetActive(false);
		}
	}
	IEnumerator DelayClick()
	{
        yield return new WaitForSeconds(0.3f);
        delay = false;
	}
}
