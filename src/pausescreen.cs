/*
 * Shows a pause menu of GUITexture buttons sized from the screen in Start. Each left mouse press,
 * unless WebViewTest.ismoreGamesShowing is set, is hit-tested against the retry, close and home
 * rects. Retry reloads the scene captured at start, close resumes play in place, and home loads
 * the Menu scene.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {
	
	GUITexture menuBg;
	GUITexture audioBtn;
	GUITexture resetBtn;
	GUITexture homeBtn;
	GUITexture mGamesBtn;
	GUITexture closeBtn;
	public string levelName;
	bool mgamesclicked;
	
	public Color selectedOverColor;
	// Use this for initialization
	void Start () {
		
		// Captured once so that retry reloads whichever scene this menu sits in.
		levelName = Application.loadedLevelName;
		
		resetBtn = GameObject.Find("retry").guiTexture;
		// Screen.width/7 is integer division, so on 1280x720 the rect is x 182, y 144 and 106 by
		// 106 pixels, square because both sides use width.
		resetBtn.pixelInset = new Rect(Screen.width/7,Screen.height/5.0f,Screen.width/12,Screen.width/12);
		
		audioBtn = GameObject.Find("mute").guiTexture;
		audioBtn.pixelInset = new Rect(Screen.width/3.5f,Screen.height/5.0f,Screen.width/12,Screen.width/12);
		
		homeBtn = GameObject.Find("home").guiTexture;
		homeBtn.pixelInset = new Rect(Screen.width/7,Screen.height/16,Screen.width/12,Screen.width/12);
		
		mGamesBtn = GameObject.Find("mgames").guiTexture;
		mGamesBtn.pixelInset = new Rect(Screen.width/3.5f,Screen.height/16,Screen.width/12,Screen.width/12);
		
		closeBtn = GameObject.Find("close").guiTexture;
		closeBtn.pixelInset = new Rect(Screen.width/2.1f,Screen.height/2.35f,Screen.width/20,Screen.width/20);
		
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0)&& !WebViewTest.ismoreGamesShowing){
			MovementControl (Input.mousePosition);
		}
	}
	
	void MovementControl(Vector2 position){	
			if(resetBtn.GetScreenRect().Contains(position)){
				Application.LoadLevel(levelName);
				// Time.timeScale survives a level load, so it is set back to 1 here too.
				Time.timeScale=1.0f;
			}
			
			if(closeBtn.GetScreenRect().Contains(position)){
				JControlledCar.gamepause = false;
				Time.timeScale=1.0f;
				this.gameObject.SetActive(false);
				if(!mute.mute1)
					AudioListener.volume = 1.0f;
				else
					AudioListener.volume = 0.0f;
			}
			if(homeBtn.GetScreenRect().Contains(position))
			{
			Time.timeScale=1.0f;
				Application.LoadLevel("Menu");
						if(!mute.mute1)
					AudioListener.volume = 1.0f;
				else
					AudioListener.volume = 0.0f;
				
			}
	}

	}
