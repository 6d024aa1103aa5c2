using UnityEngine;
using System;

[Serializable]
public class HorseNetCamera : MonoBehaviour
{
    public HorseNetCamera ()
    {
    }

    // Use this for initialization
    public virtual void  Awake ()
    {
        // Only the owning instance would act here; other peers' copies are skipped.
        if (networkView.isMine) 
        {
            // This is my network instance
        }
    }

    // Update is called once per frame
    public virtual void  Update ()
    {
    }
}
