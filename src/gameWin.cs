using UnityEngine;

public class gameWin : MonoBehaviour {
	private Vector3 _titlePos = new Vector3(0.12f,0.79f,1);
	private Vector3 _lvlconboxpos = new Vector3(0.01f,0.079f,1);
	private Vector3 _homepos = new Vector3(0.84f,0.68f,1);
	private Vector3 _retrypos = new Vector3(0.84f,0.52f,1);
	private Vector3 _mgamespos = new Vector3(0.84f,0.36f,1);
	private Vector3 _nextpos = new Vector3(0.84f,0.19f,1);
	private Vector3 _fbpos = new Vector3(0.15f,0.12f,1);
	private Vector3 _lvlcomtxtpos = new Vector3(0.15f,0.2f,1);
	private Vector3 _lvltxtpos = new Vector3(0.06f,0.36f,1);
	
	private Vector3 _lboardpos = new Vector3(0.01f,0.625f,1);
	private Vector3 _googlepos  =new Vector3(0.05f,0.75f,2);
	private Vector3 _achpos  =new Vector3(0.1f,0.625f,1);

	private Vector3 _ratepos = new Vector3(0.2f,0.5f,1);

	private Vector3 _star1pos = new Vector3(0.2f,0.5f,1);
	private Vector3 _star2pos = new Vector3(0.2f,0.5f,1);
	private Vector3 _star3pos = new Vector3(0.2f,0.5f,1);
	
	//GUITextures
	private GUITexture background;
	private GUITexture rateUs;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	GUITexture star1;
	GUITexture star2;
	GUITexture star3;
	GUITexture notSignedIn;
	public Texture2D GsignedIn;
	int nextlevel;
	bool draw2Stars = false;
	bool draw3Stars = false;
	bool draw1Stars = false;
	float _totalSecs;
	int Score = 0;
	public static int levelscore = 0;
	public static bool levelcomplete = false;
	public static int unlocklevel = 0;
	public static int maxunlocked = 0;
	bool scoreDelay = false;
	public Font scoreFont;
	GUIStyle textStyle = new GUIStyle();
	bool rateUsclicked = false; bool mgamesclicked = false;
	void Start ()
	{
		levelcomplete = true;
		nextlevel = JControlledCar.currentlevel;
		unlocklevel = nextlevel;
		unlocklevel ++;
			
		showRating();
		PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score) + levelscore);
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);	
			
		}		
			
		background = GameObject.Find("BG").guiTexture; 
		background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		
		rateUs = GameObject.Find("completetext").guiTexture; 
		rateUs.pixelInset = new Rect(0,0,(Screen.width/12),(Screen.width /14));
		
		title	= GameObject.Find("title").guiTexture; 
		title.pixelInset = new Rect(0,0,(Screen.width/4),(Screen.height /10));
		
		next = GameObject.Find("nextlevel").guiTexture; 
		next.pixelInset = new Rect(0,0,(Screen.width/10),(Screen.width /12));
		
		home = GameObject.Find("home").guiTexture; 
		home.pixelInset = new Rect(0,0,(Screen.width/10),(Screen.width /12));
		
		retry = GameObject.Find("retry").guiTexture; 
		retry.pixelInset = new Rect(0,0,(Screen.width/10),(Screen.width /12));
		
		fb = GameObject.Find("fb").guiTexture; 
			
		lvlcombox = GameObject.Find("innerbox").guiTexture; 
		lvlcombox.pixelInset = new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);
		lvlcomtext = GameObject.Find("lvltext").guiTexture; 
		lvlcomtext.pixelInset = new Rect(0,0,Screen.width/1.75f ,(Screen.width/5));
			
		lvltext = GameObject.Find("leveltext").guiTexture; 
		lvltext.pixelInset = new Rect(0,0,Screen.width/1.75f ,(Screen.width/6));
			
		lboard	= GameObject.Find("lBorad").guiTexture; 
		lboard.pixelInset = new Rect(0,0,(Screen.width/12),(Screen.width /14));
		google	= GameObject.Find("google").guiTexture; 
		google.pixelInset = new Rect(0,0,(Screen.width/5),(Screen.width /20));
		achiev	= GameObject.Find("Achievements").guiTexture; 
		achiev.pixelInset = new Rect(0,0,(Screen.width/12),(Screen.width /14));
	
		
		star1 = GameObject.Find("1star").guiTexture; 
		star1.pixelInset = new Rect(0,0,Screen.width/2.5f ,(Screen.height/5));
		star2 = GameObject.Find("2star").guiTexture; 
		star2.pixelInset = new Rect(0,0,Screen.width/2.5f ,(Screen.height/5));
		star3 = GameObject.Find("3star").guiTexture; 
		star3.pixelInset = new Rect(0,0,Screen.width/2.5f ,(Screen.height/5));
		
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic"));
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",1,"delay",0,"easetype","easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));
		
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("y",_retrypos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",_nextpos.y,"time",1.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(lvlcomtext.gameObject,iTween.Hash("y",_lvlcomtxtpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("y",1.5,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject,iTween.Hash("y",_ratepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
		
		if (draw1Stars == true)
			iTween.MoveTo(star1.gameObject, iTween.Hash("y", _star1pos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		else if (draw2Stars == true)
			iTween.MoveTo (star2.gameObject, iTween.Hash ("y", _star2pos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
		else if (draw3Stars == true)
			iTween.MoveTo (star3.gameObject, iTween.Hash ("y", _star3pos.y, "time", 0.5, "delay", 1, "easetype", "easeOutQuint"));
	
		PlayGameServices.submitScore(GSConfig.LB_1,PlayerPrefs.GetInt(gameEnum.Score));
		Invoke ("Showad", 2.0f);
	}

	void Showad()
	{
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0) && (WebViewTest.ismoreGamesShowing == false))
		{
			MovementControl(Input.mousePosition);
		}
		
	}
	
	void showRating ()
	{
		_totalSecs = Mathf.Abs (newsmoothfollow.restSeconds);
		if (_totalSecs >= 30 && _totalSecs <= 120) {
			draw2Stars = true;
			levelscore = 200;
		}
		else if(_totalSecs > 120)
		{
			draw1Stars = true;
			levelscore  = 100;
		}
		else if(_totalSecs < 30)
		{
			draw3Stars = true;
			levelscore = 500;
		}
		
	}
	
	void OnGUI()
	{
		textStyle.fontSize = 20;
		textStyle.normal.textColor = Color.white;
		textStyle.font = scoreFont;
		
	
	}
	
	void MovementControl(Vector2 position)
	{
		//Name of the region
		if(home.GetScreenRect().Contains(position)) 
		{
			Application.LoadLevel("Menu");
			
			
		}
		
		
		//Name of the region
		if(retry.GetScreenRect().Contains(position)) 
		{
			Loading.levelName = "Level"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");
		}
		
		
		if(rateUs.GetScreenRect().Contains(position) && !rateUsclicked) 
		{
			#if UNITY_ANDROID
			Application.OpenURL("market://details?id=com.example.heavyloader3d");	
			#endif
			
			#if UNITY_IOS
			Application.OpenURL("");	
			#endif
			rateUsclicked = true;
		}
		
		//Name of the region
		if(lboard.GetScreenRect().Contains(position)) 
		{
			if(!PlayGameServices.isSignedIn())
			{
				print("authenticating..");
				PlayGameServices.authenticate();
			}
			else
			{
				print("shwing leaderboards....");
				PlayGameServices.showLeaderboard(GSConfig.LB_1);
			}
			
		}
		
		//Name of the region
		if(achiev.GetScreenRect().Contains(position)) 
		{
			if(!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showAchievements();
			}
		}
		if(fb.GetScreenRect().Contains(position)) 
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
		}
		
	}
	
}
