/*
 * An empty component: its constructor and update method contain no statements.
 */
using UnityEngine;

[System.Serializable]
public class EventoNoBotao : MonoBehaviour {
	
	public EventoNoBotao() {
		
	}
	
	public virtual void update () {
		
	}
	
}
