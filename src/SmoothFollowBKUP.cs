using UnityEngine;

[System.Serializable]
public class SmoothFollowBKUP : MonoBehaviour {
	
	private Transform target = null;
	private float distance = 11;
	private float height = 4;
	private float heightDamping = 20;
	private float rotationDamping = 1;
	private float smooth = 5;
	
	
	public void Start() {
		
	}
	
	public void LateUpdate()
	{
		// Early out if we don't have a target
		if (!target)           
			{
				// Look the target up by path each frame until it exists, so the camera can appear
				// before the player's horse spawns.
				var viewTarget = GameObject.Find("HorsePlayerRT/ViewTarget");
				if (viewTarget)
					target = viewTarget.transform;
				if (!target) return;
			}
		
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		
		// Set the height of the camera
		var position = transform.position;
		position.y = currentHeight ;
		transform.position = position;
		
		// Always look at the target
		Quaternion lookRotation;
		// The look direction uses the final position set above, so both position updates must come
		// first.
		lookRotation = Quaternion.LookRotation(target.position - transform.position);
		// At 60 fps, 250 * deltaTime is about 4.2, and Slerp clamps it to 1, so the rotation turns
		// fully each frame.
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 250);
		
		}
	
}
