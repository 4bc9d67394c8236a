/*
 * Posts BackButton only on the frame the mouse button is released over this collider.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{
    void OnMouseOver()
    { 
        
        if (Input.GetMouseButtonUp(0))
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "BackButton");
        }
    }
}
