using UnityEngine;

public class Analize : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        GALevel l = new GALevel();

        
        // Runs once from Start, so each instance of this component logs one level event.
        GoogleAnalytics.instance.Add(l);

        GoogleAnalytics.instance.Dispatch();


    }
}
