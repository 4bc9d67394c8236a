/*
 * Sets the Animator bool ClickButton to true when the left button is pressed over this collider,
 * and to false on release.
 */
using UnityEngine;

public class AnimateClick : MonoBehaviour 
{
	private Animator animator;

	void Start () 
	{
		animator = gameObject.GetComponent<Animator>();

	}
	
	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			if(animator != null)
			{
				animator.SetBool("ClickButton", true);
			}
		}
		else if (Input.GetMouseButtonUp(0)) 
		{
			if(animator != null)
			{
				animator.SetBool("ClickButton", false);
			}
		}
	}
}
