/*
 * Shows an animated settings screen. Start finds each GUITexture by name and sizes it from the
 * screen width, with the background filling the screen. It then starts iTween fades and moves on
 * staggered delays from 0 to 3.1 seconds, so the parts appear one after another. A click is
 * handled only by the home button, which tints it and loads the Menu scene.
 */
using UnityEngine;

public class settings : MonoBehaviour {

	public GUITexture tex1;
	GUITexture settingsBg,production,title,twit,mGamesBtn,bribeviaLog,achivements,google,
	copyright,LCTitle,web,resetbutton,ShareonFB,homebtn,twitterbtn,stuntmania,
	 mute;

	/// <summary>
	/// Of these positions, Start reads just the y component of some, as MoveTo targets.
	/// </summary>
	Vector3 _titlePos=new Vector3(0.43f,0.68f,1);
	Vector3 _settingsPos=new Vector3(0.28f,0.12f,0);
	Vector3 _mGamesPos=new Vector3(0.64f,0.13f,0);
	Vector3 _stuntmaniaPos=new Vector3(0.30f,0.49f,1);
	Vector3 _lBoardPos=new Vector3(0.3f,0.12f,1);
	Vector3 _googlePos=new Vector3(0.21f,0.55f,1);
	Vector3  _fbPos=new Vector3(0.21f,0.63f,1);
	Vector3 _LCTitlePos=new Vector3(0.33f,0.8f,1);
	Vector3 _mutePos=new Vector3(0.40f,0.13f,1);
	Vector3 _webPos=new Vector3(0.30f,0.38f,1);
	Vector3 	_resetButtonPos=new Vector3(0.28f,0.13f,1);
	Vector3 _homeBtnPos=new Vector3(0.52f,0.13f,1);
	Vector3 _FbPos =new Vector3(0.21f,0.63f,1);
	Vector3 _twitPos=new Vector3(0.21f,0.47f,1);
	Vector3 _productPos=new Vector3(0.52f,0.58f,1);
	Vector3 _copyPos=new Vector3(0.4f,0.3f,1);
	Vector3 _bribeviaPos=new Vector3(0.458f,0.34f,1);
	string nextLevel;
	public Color selectedOverColor;
	int increment;
	public Font myFont;

	void Start () 
	{

		// Each name must match an object in the scene, or reading its guiTexture throws.
		settingsBg=GameObject.Find("settingsBG").guiTexture;
		settingsBg.pixelInset=new Rect(0f,0f, Screen.width, Screen.height);

		production=GameObject.Find("production").guiTexture;
		// Sizes come from the width alone so each keeps its aspect, e.g. at 1280 pixels wide this
		// is about 197 by 64.
		production.pixelInset=new Rect(0f,0f, Screen.width/6.5f,Screen.width/20);
		
		mGamesBtn=GameObject.Find("Mgames").guiTexture;
		mGamesBtn.pixelInset=new Rect(0f,0f, Screen.width/10,Screen.width/18);
	
		title=GameObject.Find("settingsTitle").guiTexture;
		title.pixelInset=new Rect(0f,0f, Screen.width/3f,Screen.width/8.5f);
		
		bribeviaLog=GameObject.Find("timuzlogo").guiTexture;
		bribeviaLog.pixelInset=new Rect(0f,0f, Screen.width/3.8f,Screen.width/10);
		
		stuntmania=GameObject.Find("stuntmania").guiTexture;
		stuntmania.pixelInset=new Rect(0f,0f, Screen.width/6,Screen.width/8);


		google=GameObject.Find("G+").guiTexture;
		// At 1280 pixels wide, 1280 / 20 = 64, so the social buttons are 64-pixel squares.
		google.pixelInset=new Rect(0f,0f, Screen.width/20,Screen.width/20);
		
		web=GameObject.Find("web").guiTexture;
		web.pixelInset=new Rect(0f,0f, Screen.width/9f,Screen.width/28f);

		mute=GameObject.Find("mute").guiTexture;
		mute.pixelInset=new Rect(0f,0f, Screen.width/10,Screen.width/18);

		copyright=GameObject.Find("copyright").guiTexture;
		copyright.pixelInset=new Rect(0f,0f, Screen.width/4,Screen.width/60);
		
		
			
		resetbutton=GameObject.Find("reset").guiTexture;
		resetbutton.pixelInset=new Rect(0f,0f, Screen.width/10,Screen.width/18);
			
		ShareonFB=GameObject.Find("FB").guiTexture;
		ShareonFB.pixelInset=new Rect(0f,0f, Screen.width/20,Screen.width/20);
		
		homebtn=GameObject.Find("home").guiTexture;
		homebtn.pixelInset=new Rect(0f,0f, Screen.width/10,Screen.width/18);

			
		twit=GameObject.Find("twitter").guiTexture;
		twit.pixelInset=new Rect(0f,0f, Screen.width/20,Screen.width/20);
		
		
		
		// Each FadeTo raises alpha to 1 over 0.5 s with a cubic ease-in, so a fade shows only if
		// the texture starts more transparent.
		iTween.FadeTo(settingsBg.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
		
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.5,"easetype","easeincubic"));	
		
		// The title starts moving at the same 0.5 s delay as its fade and settles at y 0.68 over 1
		// s with an elastic overshoot.
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0.5,"easetype","easeOutElastic"));
		
		iTween.FadeTo(stuntmania.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.8,"easetype","easeincubic"));	

		iTween.FadeTo(production.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1,"easetype","easeincubic"));	
		
		iTween.FadeTo(bribeviaLog.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.2,"easetype","easeincubic"));	
		
		iTween.FadeTo(copyright.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.4,"easetype","easeincubic"));	

		iTween.FadeTo(web.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1.8,"easetype","easeincubic"));	

		// The bottom buttons slide in about 0.2 s apart, from 2.0 to 2.6 s, then the social
		// buttons from 2.7 to 3.1 s.
		iTween.MoveTo(resetbutton.gameObject,iTween.Hash("y",_resetButtonPos.y,"time",1,"delay",2,"easetype","easeOutElastic"));

		iTween.MoveTo(mute.gameObject,iTween.Hash("y",_mutePos.y,"time",1,"delay",2.2,"easetype","easeOutElastic"));
		
		iTween.MoveTo(homebtn.gameObject,iTween.Hash("y",_homeBtnPos.y,"time",1,"delay",2.4,"easetype","easeOutElastic"));
		
		iTween.MoveTo(mGamesBtn.gameObject,iTween.Hash("y",_mGamesPos.y,"time",1,"delay",2.6,"easetype","easeOutElastic"));
		
		iTween.MoveTo(ShareonFB.gameObject,iTween.Hash("y",_fbPos.y,"time",1,"delay",2.7,"easetype","easeOutElastic"));
		
		iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlePos.y,"time",1,"delay",2.9,"easetype","easeOutElastic"));

		iTween.MoveTo(twit.gameObject,iTween.Hash("y",_twitPos.y,"time",1,"delay",3.1,"easetype","easeOutElastic"));
	}
	
	void Update () 
	{
	
		// Ignored while the more-games view is showing, and handled once per press, on the frame
		// the button goes down.
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{
			
			MovementControl( Input.mousePosition );
			
			
		}
		
	}
	
	void MovementControl(Vector2 position)
	{
		// GetScreenRect and mousePosition are both in screen pixels, so the click is tested
		// against the rectangle directly.
		if(homebtn.GetScreenRect().Contains( position))
		{
			homebtn.color=selectedOverColor;
			Application.LoadLevel("Menu");
		}
		
		
	}

}
