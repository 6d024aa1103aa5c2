/*
 * Drives a horse with on-screen controls. OnGUI writes a steering slider into the static Slide and
 * adjusts speed with two hold buttons. Update rotates the horse by -Slide degrees per second and
 * moves it forward at speed units per second.
 */
using UnityEngine;

[System.Serializable]
public class horse_copy : MonoBehaviour{
    
    public Texture btnTexture;
    
    /// <summary>
    /// Static, so every instance shares one steering value, and each instance's OnGUI writes it.
    /// </summary>
    [System.NonSerialized]
    //Create a public Variable for the Slide
    public static float Slide;
   
    [System.NonSerialized]
    public static float SlideVDT = 10;
    
     public float horizRotate;
	 
     public float speed;
    
    public void Update()
    {
        int multiplicadorVolta = 1;
        
        Vector3 direction = transform.forward *  Time.deltaTime * speed;
        
        horizRotate += Slide * 10 * Time.deltaTime;
        
        // horizRotate gains ten times Slide per second and is kept within ±45.
        horizRotate = Mathf.Clamp(horizRotate,-45, 45);
        
        transform.RotateAround(transform.position,Vector3.up, -Slide * Time.deltaTime);
        
        transform.Translate (direction, Space.World);
        
    }

    public void OnGUI()
    {
        //Make a Slider GUI for Horizontal movement
        Slide = GUI.HorizontalSlider(new Rect(10, 140, 200, 30), Slide, 50.0f, -50.0f);

        SlideVDT = GUI.VerticalSlider(new Rect(800, 140, 20, 300), SlideVDT, 100, 10);
        

        if (!btnTexture)
        {
            Debug.LogError("Please assign a texture on the inspector");
            return;
        }

        // Holding the upper button adds 50 speed per second, and holding the lower one removes 100
        // per second. Once speed is past 200, the upper button sets it to 200; below 50, the lower
        // button sets it to 50.
        if (GUI.RepeatButton(new Rect(800, 10, 50, 50), btnTexture)){
            if (speed <= 200){
                speed += 50.0f * Time.deltaTime;
            }else{
                speed = 200.0f;
            }
        }
        
        if (GUI.RepeatButton(new Rect(800, 100, 50, 50), btnTexture)){
            if (speed >= 50){
                speed -= 100.0f * Time.deltaTime;
            }else{
                speed = 50.0f;
            }
        }

    }
}
