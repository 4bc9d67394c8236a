/*
 * Chooses which generator object runs the level. If lowFPS is below 45, FixedUpate is activated
 * and Update is disabled; otherwise the reverse happens.
 */
using UnityEngine;

public class SelectGenerator : MonoBehaviour
{
    public GameObject Update;
    public GameObject FixedUpate;
    void Start()
    {
        if (EstadoJuego.estadoJuego.lowFPS < 45)
        {
            // FPSSent makes the analytics event go out only once, whichever branch runs first.
            if (!EstadoJuego.estadoJuego.FPSSent)
            {
				EstadoJuego.estadoJuego.FPSSent = true;
				Utils.AnaliticsEvent ("FPS","LowFPS", EstadoJuego.estadoJuego.lowFPS.ToString ());
            }
            Update.SetActive(false);
            FixedUpate.SetActive(true);
        }
        else
        {
            if (!EstadoJuego.estadoJuego.FPSSent)
            {
				EstadoJuego.estadoJuego.FPSSent = true;
				Utils.AnaliticsEvent ("FPS","NO LowFPS", EstadoJuego.estadoJuego.lowFPS.ToString ());
            }
            FixedUpate.SetActive(false);
            Update.SetActive(true);
        }
    }
}
