/*
 * Opens the more-games view when a click or tap is released over this object's GUI texture, unless
 * that view is already showing.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour {
	
	
	private GameObject count;
	
	private GUIText countext;
	
	private GUITexture notification;
	
	void Start () {
		
	}
	
	void Update () {
		
		if(Input.GetMouseButtonUp(0) && !WebViewTest.ismoreGamesShowing)
			downFun();
		
		
	}
	
	void downFun(){
		
		if(guiTexture.HitTest(Input.mousePosition)){
			
			gameConfigs.moreGames();
		}
		
		
		
	}
}
