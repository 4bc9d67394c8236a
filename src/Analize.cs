/*
 * On Start, adds a new GALevel to GoogleAnalytics.instance, then calls Dispatch.
 */
using UnityEngine;

public class Analize : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        GoogleAnalytics.instance.Add(new GALevel());

        GoogleAnalytics.instance.Dispatch();


    }
}
