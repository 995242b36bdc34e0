/*
 * Builds an animated info screen from GUITextures found by name. Start sizes each texture's
 * pixelInset from the screen, then starts the iTween fades, a scale and moves that slide the
 * pieces to their viewport heights. Left mouse presses are then hit-tested against two buttons:
 * home loads the Menu scene, and the Facebook button calls GameConfigs2015.shareNew and stores
 * "true" under gameEnum.Truck2UnLocked in PlayerPrefs. Each texture must exist under its exact
 * name, or GameObject.Find returns null, the .guiTexture access throws, and the rest of Start is
 * skipped.
 */
using UnityEngine;

public class settingsnew : MonoBehaviour {
	
	GUITexture background;
	GUITexture vehicle;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture facebook;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture mute;
	GUITexture title;
	GUITexture mgames;
	GUITexture setting;
	GUITexture lvltext;
	GUITexture gplus;
	GUITexture copyright;
	GUITexture bribevia;
	
	bool mgamesclicked;
	
	/// <summary>
	/// These are viewport positions from 0 to 1. Only the .y of each is passed to the tweens.
	/// _timuzpos drives the webaddress texture.
	/// </summary>
	Vector3 _titlePos = new Vector3(0.08f,0.5f,1);
	Vector3 _lvlconboxpos = new Vector3(0.01f,0.05f,1);
	Vector3 _homepos = new Vector3(0.3f,0.6f,1);
	Vector3 _facebookpos = new Vector3(0.23f,0.12f,1);
	Vector3 _mgamespos = new Vector3(0.37f,0.4f,1);
	Vector3 _mutepos = new Vector3(0.44f,0.20f,1);
	Vector3 _settingpos = new Vector3(0.15f,0.65f,1);
	Vector3 _lvlcomtxtpos = new Vector3(0.26f,0.3f,1);
	Vector3 _lvltxtpos = new Vector3(0.06f,0.65f,1);
	Vector3 _achpos = new Vector3(0.64f,0.7f,1);
	Vector3 _lboardpos = new Vector3(0.88f,0.7f,1);
	Vector3 _googlepos = new Vector3(0.69f,0.71f,1);
	Vector3 _noadPos = new Vector3(-0.1f,0.115f,1);
	Vector3 _timuzpos = new Vector3(0.64f,0.35f,1);
	Vector3 _copypos = new Vector3(0.64f,0.23f,1);
		


	// Use this for initialization
	void Start () 
	{
		
		background = GameObject.Find("BG").guiTexture;
		// Insets start at 0,0, so each texture's transform position alone places it, and the
		// tweens below move that position.
		background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		vehicle = GameObject.Find("vehicle").guiTexture;
		// Sizes mix width and height; on 1280x720 the vehicle is 640 by about 554 pixels, while
		// buttons such as mute use width for both sides, giving 116 by 106.
		vehicle.pixelInset = new Rect(0,0,Screen.width/2,Screen.height/1.3f);
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = new Rect(0,0,Screen.width/5,Screen.width/6);
		
		mute = GameObject.Find("mute").guiTexture;
		mute.pixelInset = new Rect(0,0,Screen.width/11,Screen.width/12);
		
		home = GameObject.Find("home").guiTexture;
		home.pixelInset = new Rect(0,0,Screen.width/11,Screen.width/12);
		
		facebook = GameObject.Find("fb").guiTexture;
		facebook.pixelInset = new Rect(0,0,Screen.width/13,Screen.width/14);
		
		setting = GameObject.Find("setting").guiTexture;
		setting.pixelInset = new Rect(0,0,Screen.width/13,Screen.width/15);
		
		lvlcombox = GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);
		
		lvlcomtext = GameObject.Find("lvltext").guiTexture;
		lvlcomtext.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.width/4.5f);
		
		lvltext = GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset = new Rect(0,0,Screen.width/2.5f,Screen.width/6);
		
		lboard = GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset = new Rect(0,0,Screen.width/9.5f,Screen.height/4);
		
		google = GameObject.Find("google").guiTexture;
		google.pixelInset = new Rect(0,0,Screen.width/5,Screen.height/12);
		
		achiev = GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset = new Rect(0,0,Screen.width/9.5f,Screen.height/4);
		
		gplus = GameObject.Find("gplus").guiTexture;
		gplus.pixelInset = new Rect(0,0,Screen.width/13,Screen.width/14);
		
		copyright = GameObject.Find("copyright").guiTexture;
		copyright.pixelInset = new Rect(0,0,Screen.width/2,Screen.width/24);
		
		bribevia = GameObject.Find("webaddress").guiTexture;
		bribevia.pixelInset = new Rect(0,0,Screen.width/4,Screen.width/12);
						
		// The background fades in over 0.5 s with no delay, and most moves below wait 1 s, so the
		// buttons arrive after the backdrop shows.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time", 0.5,"delay", 0,"easetype", "easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time", 1,"delay", 0.2,"easetype", "easeincubic"));
		
		// The title scales to 0.1 with an elastic ease during the same second it moves to its
		// height.
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",.1,"y",.1,"time",1,"delay",0,"easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype", "easeOutElastic"));
		
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(facebook.gameObject,iTween.Hash("y",_facebookpos.y,"time",0.75,"delay",1,"easetype", "easeOutQuint"));
		// Durations differ per piece, from 0.5 to 1.5 s, so pieces land one after another though
		// all start after the same delay.
		iTween.MoveTo(mute.gameObject,iTween.Hash("y",_mutepos.y,"time",1.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(setting.gameObject,iTween.Hash("y",_settingpos.y,"time",1,"delay",1,"easetype", "easeOutQuint"));
		iTween.FadeTo(lvlcomtext.gameObject, iTween.Hash("alpha",1,"time", 0.5,"delay", 1,"easetype", "easeincubic"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		// gplus is sent to y 1.5, above the 0 to 1 viewport range, so it ends off screen.
		iTween.MoveTo(gplus.gameObject,iTween.Hash("y",1.5,"time",1,"delay",1,"easetype", "EaseInOutElastic"));
		iTween.MoveTo(bribevia.gameObject,iTween.Hash("y",_timuzpos.y,"time",0.5,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(copyright.gameObject,iTween.Hash("y",_copypos.y,"time",0.8f,"delay",1,"easetype", "EaseInOutElastic"));
		
		// Hands gameConfigs.mee the OTHER_page value once setup and all tween scheduling are done.
		gameConfigs.mee.runActions (gameConfigs.OTHER_page);
	}
	
	void Update(){
		if(Input.GetMouseButtonDown(0)){
			MovementControl (Input.mousePosition);
		}
	}
	
	void MovementControl(Vector2 position)
	{	
			// These are separate ifs, not else-if, so a press inside both rects would trigger both
			// actions.
			if(home.GetScreenRect().Contains(position)){
				Application.LoadLevel("Menu");
			}
			
			if(facebook.GetScreenRect().Contains(position)){
				GameConfigs2015.shareNew();
				// The flag is written as soon as shareNew returns; no result of the share is
				// checked.
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			}
			
	}

	
	
}
