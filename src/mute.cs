/*
 * Toggles all game audio when a click lands on this GUI texture. It flips the static mute1 flag,
 * swaps in the mute or unmute texture, and sets AudioListener.volume to 0 or 1.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	public Texture2D muteTex;
	public Texture2D unMuteTex;
	public static bool mute1=false;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseDown(){
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)  && !WebViewTest.ismoreGamesShowing) {
			//Check if the mouse position stands on the GUITexture
			if(guiTexture.GetScreenRect().Contains(Input.mousePosition)) {
				if (!mute1)
				{
					
					transform.guiTexture.texture = muteTex;
					mute1=true;
					AudioListener.volume = 0;
				}
				else
				{
					transform.guiTexture.texture = unMuteTex;
					mute1=false;
					AudioListener.volume = 1;
				}
				
			}
		}
	}
}
