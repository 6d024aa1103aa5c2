/*
 * Each time a collider on an object named "horse_c" enters this trigger, the horse's
 * colisao2Contador gets colision2Inc added and colision2Inc then changes sign, so with a start
 * value of 1 the counter goes +1, then -1, and so on.
 */
using UnityEngine;

[System.Serializable]
public class ColisaoSecundaria : MonoBehaviour {
	
	public bool rodou = false;
	
	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter(Collider car)
	{
		if (car.gameObject.name == "horse_c") {
			horse horseObj = (horse) car.gameObject.GetComponent(typeof(horse));
			horseObj.colisao2Contador += horseObj.colision2Inc;
			horseObj.colision2Inc *= -1;
		}
	}
	
}
