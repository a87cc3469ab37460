/*
 * Draws a full-screen texture over the GUI with an alpha that moves toward 0 or 1. BeginFade sets
 * the direction, EndFade fades back to opaque, and clearing fade stops the drawing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fading : MonoBehaviour
{

	public Texture2D fadeOutTexture;			
	public float fadeSpeed = 0.8f;			

	private int drawDepth = -1000;	
	private float alpha = 1.0f;			
	private float fadeDir = -1f;			

    bool fade = true;
	void Start(){
		BeginFade (-1);
	}

	void STOPGUI(){
		fade = false;
	}
	void OnGUI()
	{
		if (fade) {

			// With a fadeSpeed of 0.8, going from fully opaque to clear takes 1.25 seconds.
			alpha += fadeDir * fadeSpeed * Time.deltaTime;	
			alpha = Mathf.Clamp01 (alpha);	

			GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);		// Set color's alpha = alpha
			GUI.depth = drawDepth;										// Draw texture at top
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadeOutTexture);	// Draw fading texture
		}
	}

	public float BeginFade (float direction)
	{
		fadeDir = direction;
		return(fadeSpeed);		// Return fade speed
	}

	public void EndFade(){
		BeginFade (1);
	}
}
