//Attached to GameObjects to draw wayPointList's as waitspheres in the editor
using UnityEngine;

[System.Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour {

	public virtual void OnDrawGizmos () {
		// The result includes this object's own Transform, so the parent also gets a sphere of
		// radius 2.
		Component[] children = gameObject.GetComponentsInChildren( typeof( Transform ) );
		foreach( Transform child in children ) Gizmos.DrawSphere( child.position, 2.0f );
	}
}
