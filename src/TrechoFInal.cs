/*
 * When a collider whose root object is named HorsePlayerRT enters this trigger, it calls
 * SetTrechoFinal on that collider's horse component.
 */
using UnityEngine;

[System.Serializable]
public class TrechoFInal : MonoBehaviour {
	
		public void Update () {
		
		}
		 public void OnTriggerEnter (Collider car) {
		
		if (car.gameObject.transform.root.gameObject.name == "HorsePlayerRT")
				{
					horse horseObj;
				// The component is looked up on the collider's own object, not on its root.
				horseObj = car.gameObject.GetComponent<horse>();
				
				horseObj.SetTrechoFinal();
				
				}

		
		}
}
