/*
 * Switches the screen animator and the lights animator together in answer to four notifications.
 * Each notification is handled by the method of the same name, and both animators always receive
 * the same code.
 */
using UnityEngine;

public class ScreenLightsColor : MonoBehaviour {

    public GameObject Screen;
    public GameObject Lights;
    private Animator anim;
    private Animator animMenu;

    // Use this for initialization
    void Start () {
        NotificationCenter.DefaultCenter().AddObserver(this, "ShowMenuScreen");
        NotificationCenter.DefaultCenter().AddObserver(this, "ShowSpiralScreen");
        NotificationCenter.DefaultCenter().AddObserver(this, "ShowMadnessFromSpiralScreen");
        NotificationCenter.DefaultCenter().AddObserver(this, "ShowMMadnessScreen");
        animMenu = Screen.GetComponent<Animator>();
        anim = Lights.GetComponent<Animator>();
    }
    /// <summary>
    /// The menu uses code 0 for both parameters.
    /// </summary>
    void ShowMenuScreen (Notification notification)
    {
        animMenu.SetInteger("ScreenToShow", 0);
        anim.SetInteger("ScreenColor", 0);        
    }
    /// <summary>
    /// The spiral screen uses code 2.
    /// </summary>
    void ShowSpiralScreen(Notification notification)
    {
        anim.SetInteger("ScreenColor", 2);
        animMenu.SetInteger("ScreenToShow",2);
    }
    /// <summary>
    /// The madness screen uses code 1.
    /// </summary>
    void ShowMMadnessScreen(Notification notification) {
        anim.SetInteger("ScreenColor", 1);
        animMenu.SetInteger("ScreenToShow", 1);
    }
    /// <summary>
    /// The madness-from-spiral screen uses code 3.
    /// </summary>
    void ShowMadnessFromSpiralScreen(Notification notification) {
        anim.SetInteger("ScreenColor", 3);
        animMenu.SetInteger("ScreenToShow", 3);
    }
}
