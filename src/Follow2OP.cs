/*
 * Each frame, a camera under a horse eases its local x toward an offset that grows with the
 * horse's vdt and keeps facing the root's "ViewTarget" child.
 */
using UnityEngine;

[System.Serializable]
public class Follow2OP : MonoBehaviour
{
	private GameObject target;
	
	public virtual void Start () {
		CAMtarget = transform.root.FindChild("ViewTarget");
		horseScript = (horse) this.transform.root.gameObject.GetComponent(typeof(horse));
		// This helper object only stores the x being aimed at.
		target = new GameObject();
		repos = 0;
	}
	
	public float TimerSomPneu;
	private float repos = 0;
	private Transform CAMCenter;
	private Transform CAMtarget;
	
	horse horseScript;
	public virtual void Update () {
		// The lerp fraction is deltaTime*0.5; at 60 fps that closes about 0.8% of the gap per
		// frame, and the target is from the previous frame.
		float newX = Mathf.Lerp(this.transform.localPosition.x, target.transform.localPosition.x, Time.deltaTime*0.5f);
		this.transform.localPosition = new Vector3(newX, this.transform.localPosition.y,this.transform.localPosition.z);
		
		float vdt = horseScript.vdt;
		// vdt 20 gives 0.09 and vdt 40 gives 0.18.
		float targetX = (vdt/20)*0.09f;
		target.transform.localPosition = new Vector3(targetX, target.transform.localPosition.y, target.transform.localPosition.z);
		this.transform.LookAt(CAMtarget);
	}
}
