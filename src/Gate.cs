/*
 * Opens a starting gate's two doors once the selected event's estado is 1, and destroys the gate
 * 15 seconds after that.
 */
using UnityEngine;
using System;


[Serializable]
public class Gate : MonoBehaviour
{
    /// <summary>
    /// Found in Start; Update skips a door that is missing.
    /// </summary>
    private Transform portaL;
    private Transform portaR;

    private float tempoAbertura;

    public Gate ()
    {
        // -1 means not yet opened; Update stores Time.time on the first frame with estado 1.
        tempoAbertura = -1;
    }

    // Find the gate doors
    public virtual void  Start()
    {
        portaL = transform.FindChild("portaL");
        portaR = transform.FindChild("portaR");
    }

    public virtual void  Update()
    {
        // Open the gates once the race has started
        if (GameData.Instance.eventoSel.estado == 1)
        {
            if (tempoAbertura < 0)
                tempoAbertura = Time.time;

            // Sets the door's local Y angle to 60 (-60 for the left door) while the rotation's y
            // component has not passed 0.6 (-0.6 for the left).
            if (portaR != null)
                if (portaR.rotation.y < 0.6f)
                {
                    Vector3 anguloR = portaR.localEulerAngles;
                    anguloR.y = 60;
                    portaR.localEulerAngles = anguloR;
                }

            if (portaL != null)
                if (portaL.rotation.y > -0.6f)
                {
                    Vector3 anguloL = portaL.localEulerAngles;
                    anguloL.y = -60;
                    portaL.localEulerAngles = anguloL;
                }

            // Destroy the gate 15 seconds after it opened
            if (Time.time > tempoAbertura + 15)
                UnityEngine.Object.Destroy(gameObject);
        }
    }
}
