using UnityEngine;
using System;


using System.Linq;

[Serializable]
public class NetWorkInstantiate : MonoBehaviour
{
    public Transform Horse;

    // Called when the game is started from the Network Lobby level
    public virtual void OnNetworkLoadedLevel ()
    {
        // Determine where to place this starting object
        if (Network.isClient)
            transform.position = new Vector3(424, transform.position.y, transform.position.z);
        else
            transform.position = new Vector3(454, transform.position.y, transform.position.z);

        // Spawn a player object
        Network.Instantiate(Horse, transform.position, transform.rotation, 0);
		Debug.Log("instanciado");
    }

    // Called when a player leaves the game instance we're in
    public virtual void OnPlayerDisconnected (NetworkPlayer player){
        // Clears the leaving player's buffered RPCs before destroying their objects so late
        // joiners don't replay them.
        Network.RemoveRPCs(player, 0);
        Network.DestroyPlayerObjects(player);
    }
}
