using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour{

	// Public member data
	public Transform targetTransform;
	public bool faceForward;
	
	// Cached transforms
	Transform thisTransform;
	
	
	// Use this for initialization
	public void  Start (){
		thisTransform = transform;
	}
	
	// Update is called once per frame
	public void  Update (){
		thisTransform.position = targetTransform.position;
		
		if (faceForward){
			thisTransform.forward = targetTransform.forward;
		}
	}
}
