/*
 * Makes a GUITexture act as a screen button. Start places it from percentages of the screen, and
 * Update reads mouse or touch input. A press swaps in textureAlternativa, and a release over the
 * button restores textureOriginal and sends funcitionCalled to gameObjectFunction.
 */
using System;
using UnityEngine;

[Serializable]
public class e : MonoBehaviour {
	private Texture2D textureOriginal;
	private bool isDown;
	/// <summary>
	/// The finger that began the press; a touch end counts only for this finger, and only while
	/// isDown is set.
	/// </summary>
	private int touchId;
	public Texture2D textureAlternativa;
	public float xPercent;
	public float yPercent;
	public float widthPercent;
	public float heightPercent;
	public GameObject gameObjectFunction;
	public string funcitionCalled;
	

	public virtual void Start (){
		textureOriginal = (Texture2D)guiTexture.texture;
		transform.position = Vector3.zero;
		
		// Percentages are measured from the top and converted to the bottom-up pixelInset: with
		// height 1000, yPercent 10 and heightPercent 20 give height 200 and y 700.
		float height = (Screen.height * (heightPercent / 100));
		float y = Screen.height - (Screen.height * (yPercent / 100));
		y = y - height;
		guiTexture.pixelInset = new Rect( Screen.width * (xPercent/100), y, Screen.width * (widthPercent/100), height );
	}

	public virtual void Update (){
		CheckTouch();
	}

	public virtual  void CheckTouch (){
		Vector2 pos = new Vector2();
					
		if (!Input.multiTouchEnabled){
			if (Input.GetMouseButtonDown(0)){				
				pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y );
				CheckTextureTap(pos, true);
			} else if (Input.GetMouseButtonUp(0)){
				pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y );
				CheckTextureTap(pos, false);
			}	
		} else {
			for (int i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches[i];
				if (touch.phase == TouchPhase.Began){
					pos = new Vector2(touch.position.x, touch.position.y);
					// Only a touch that starts on the button claims it, and that ends the scan for
					// this frame.
					if (CheckTextureTap(pos, true)){
						touchId = touch.fingerId; 
						break;
					}
				} else if (touch.phase == TouchPhase.Ended && touchId == touch.fingerId && isDown){
					pos = new Vector2(touch.position.x, touch.position.y);
					CheckTextureTap(pos, false);
					break;
	           	}
			} 
		}
	}
	
	private bool CheckTextureTap (Vector2 aPos, bool aDown){
		if (guiTexture.HitTest(aPos)){
			if (aDown) SetIsDown(true);
			else{
				SetIsDown(false);
				DoFunction();
			}			
			return true;
		} else {
			// Releasing off the button cancels the press without firing; a touch that begins
			// elsewhere leaves it held.
			if (isDown && !aDown) SetIsDown(false);
			return false;
		}	
	}
	
	private void SetIsDown (bool aValue){
		isDown = aValue;
		if (isDown){
			if (textureAlternativa!=null) guiTexture.texture = textureAlternativa;
		} else {
			guiTexture.texture = textureOriginal;
		}
	}
	
	private void DoFunction (){		
		if (gameObjectFunction==null) return;
		// With DontRequireReceiver, a target without such a method raises no error.
		if (!string.IsNullOrEmpty(funcitionCalled)) gameObjectFunction.SendMessage(funcitionCalled, null,SendMessageOptions.DontRequireReceiver); 
	}

	public virtual void  ChangeTextureAlternativa (string aTexture){		
		// The current texture becomes the new original, unless the button is held and shows the
		// pressed one.
		if (!isDown) textureOriginal = (Texture2D)guiTexture.texture;
		// A failed load keeps the previous textureAlternativa.
		Texture2D texEscolhida = Resources.Load(aTexture) as Texture2D; 
		if (texEscolhida!=null) textureAlternativa = texEscolhida;		
		Debug.Log(" MUDOU TEXTURA");
	}

}
