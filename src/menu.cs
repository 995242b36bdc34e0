/*
 * Runs the main menu. Start keeps the device awake, seeds any missing save keys with defaults,
 * sizes and animates the menu textures, and runs the page actions registered for the menu. Each
 * new left-click or tap outside the more-games view is checked against every button. These open
 * the truck selection through the loading scene, the settings or store scenes, the store rating
 * page, or the Play Games leaderboard and achievements. The Play Games buttons sign the player in
 * when needed, and they open their panel only on a later tap made once signed in.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour {
	
	private GUITexture menuBg;
	
	private GUITexture title;
	
	private GUITexture playBtn;
	
	private GUITexture settingsBtn;
	
	private GUITexture rateUsBtn;
	
	private GUITexture lBoard;
	
	private GUITexture achivements;
	
	private GUITexture google;
	
	private GUITexture parking;
	
	private GUITexture dlogo;
	
	private GUITexture help;
	
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	
	private GameObject moregames;
	
	private bool mgamesclicked;
	
	private bool rateUsclicked;
	
	
	private float y;
	
	public Color selectedOverColor;
	public GUIStyle mgames;
	
	private GameObject tweenObject;
	
	private bool nowShowBtn;
	
	private Vector3 _playPos = new Vector3(0.12f, 0.2f , 2f);
	private Vector3 _titlePos = new Vector3(0.15f, 0.35f , 1f);
	private Vector3 _parkPos = new Vector3(0.145875f,0.7f , 1f);
	private Vector3 _dlogPos = new Vector3(0.145875f,0.8f , 1f);
	
	private Vector3 _settingsPos = new Vector3(0.19f, 0.1f , 0f);
	private Vector3 _rateUsPos = new Vector3(0.86f, 0.89f , 0f);
	private Vector3 _achivementsPos = new Vector3(0.77f, 0.1f, 1f);
	private Vector3 _lBoardsPos = new Vector3(0.86f, 0.1f, 1f);
	private Vector3 _googlePos = new Vector3(0.75f, 0.25f, 1f);
	private Vector3 _helpPos = new Vector3(0.33f, 0.05f, 1f);
	private Vector3 _noadPos =new Vector3(-0.1f,0.83f,1);
	
	
	void Start () {
		
		
		// Stops the screen from dimming or sleeping while the menu sits idle.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Each default is written only when its key is missing, so saved progress from earlier
		// sessions is never overwritten. On first launch LevelsUnlocked starts at 1, the truck
		// flags at false and the score at 0.
		if (!PlayerPrefs.HasKey (gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 1);
			
		}
		if (!PlayerPrefs.HasKey (gameEnum.Truck2UnLocked))
		{
			// Truck flags are stored as the string "false", not as ints, so they must be read back
			// with GetString.
			PlayerPrefs.SetString (gameEnum.Truck2UnLocked,"false");
			
		}
		if (!PlayerPrefs.HasKey (gameEnum.Truck3UnLocked))
		{
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked,"false");
			
		}
		if (!PlayerPrefs.HasKey (gameEnum.Truck4UnLocked))
		{
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked,"false");
			
		}
		
		if (!PlayerPrefs.HasKey (gameEnum.Truck5UnLocked))
		{
			PlayerPrefs.SetString (gameEnum.Truck5UnLocked,"false");
			
		}
		
		
		
		
		if (!PlayerPrefs.HasKey (gameEnum.Score))
		{
			PlayerPrefs.SetInt (gameEnum.Score, 0);
			
		}
		
		
		menuBg = GameObject.Find("MenuBg").guiTexture;
		menuBg.pixelInset = new Rect(0,0,Screen.width,Screen.height);

		
		
		playBtn = GameObject.Find("PlayBtn").guiTexture;
		// Button sizes use Screen.width for both sides to keep their shape across aspect ratios.
		// On a 1280 px wide screen play is 1280/7.5 ≈ 171 by 1280/9 ≈ 142 px.
		playBtn.pixelInset = new Rect(0,0,Screen.width/7.5f,Screen.width/9);
		
		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
		settingsBtn.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/11);
		
		rateUsBtn = GameObject.Find("rateUs").guiTexture;
		// Each side is halved after the divide, so on a 1280 px wide screen the rate button is
		// about 242 by 64 px.
		rateUsBtn.pixelInset = new Rect(0,0,Screen.width/2.65f/2,Screen.width/10.05f/2);
		help = GameObject.Find("help").guiTexture;
		help.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/11);
		title = GameObject.Find("Title").guiTexture;
		title.pixelInset = new Rect(0,0,Screen.width/2,Screen.width/2.5f);
		
		lBoard = GameObject.Find("lBoard").guiTexture;
		lBoard.pixelInset = new Rect(0,0,Screen.width/14,Screen.width/14);
		
		achivements = GameObject.Find("Achivements").guiTexture;
		achivements.pixelInset = new Rect(0,0,Screen.width/14,Screen.width/14);
		
		google =GameObject.Find("Google").guiTexture;
		google.pixelInset = new Rect(0,0,Screen.width/5f,Screen.width/23);
		
		moregames = GameObject.Find("mgames");
		
		iTween.FadeTo (menuBg.gameObject, iTween.Hash("alpha", 1 , "time", 0.5f,"delay", 0  ,"easetype","easeincubic" ));
		iTween.FadeTo (title.gameObject, iTween.Hash("alpha", 1 , "time", 1,"delay", 0.2  ,"easetype","easeincubic" ));
		iTween.ScaleTo (title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1,"delay", 0 ,"easetype", "easeOutElastic"));	
		iTween.MoveTo (title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1,"delay", 0 ,"easetype", "easeOutElastic"));
		
		iTween.MoveTo (playBtn.gameObject, iTween.Hash("y", _playPos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));
		
		iTween.MoveTo (settingsBtn.gameObject, iTween.Hash("y", _settingsPos.y, "time", 0.5f,"delay", 1 ,"easetype", "EaseInOutElastic"));
		iTween.MoveTo (rateUsBtn.gameObject, iTween.Hash("y", _rateUsPos.y, "time", 0.8f,"delay", 1 ,"easetype", "EaseInOutElastic"));
		
		iTween.MoveTo (lBoard.gameObject, iTween.Hash("x", _lBoardsPos.x ,"y", _lBoardsPos.y, "time", 1,"delay", 0.5f ,"easetype", "EaseInOutElastic"));	
		iTween.MoveTo (achivements.gameObject, iTween.Hash("x", _achivementsPos.x ,"y", _achivementsPos.y, "time", 0.5f,"delay", 1.8f ,"easetype", "EaseInOutElastic"));	
		// GUITexture positions are viewport fractions, so moving to 1.5, 1.5 while fading to zero
		// carries the Google texture off past the top-right corner, starting after 1.5 s.
		iTween.MoveTo (google.gameObject, iTween.Hash("x", 1.5f ,"y", 1.5f, "time", 0.5f,"delay", 1.5f ,"easetype", "easeOutBack"));
		iTween.FadeTo(google.gameObject, iTween.Hash("alpha", 0 , "time", 0.5f,"delay", 1.5f  ,"easetype","easeInOutCirc" ));
		
		iTween.MoveTo (help.gameObject, iTween.Hash("y", _helpPos.y, "time", 0.8f,"delay", 1 ,"easetype", "EaseInOutElastic"));	
		
		gameConfigs.mee.runActions(gameConfigs.MENU_page);
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)

			MovementControl(Input.mousePosition);
		
		y = settingsBtn.gameObject.transform.position.y;
		
	}
	
	void MovementControl(Vector2 position){
		if(playBtn.GetScreenRect().Contains(position)){
			Loading.levelName="TruckSelection";
			Application.LoadLevel("Loading");
		}	
		if(settingsBtn.GetScreenRect().Contains(position)){
			
			Application.LoadLevel("settingsnew");
		}
		
		
		
		if(help.GetScreenRect().Contains(position)){
			
			Application.LoadLevel("Store");
		}
		
		// rateUsclicked lets the store page open at most once while this menu scene is loaded. The
		// field starts false again whenever the scene is reloaded.
		if(rateUsBtn.GetScreenRect().Contains(position) && !rateUsclicked){
			
			Application.OpenURL("market://details?id=com.calvivia.heavyloader3d");
			rateUsclicked = true;
			
		}
		
		if(lBoard.GetScreenRect().Contains(position))
		{
			
			// While the player is signed out, a tap only starts sign-in. The leaderboard opens on
			// a tap made after sign-in has completed.
			if (!PlayGameServices.isSignedIn())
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
		
		
		
		if(achivements.GetScreenRect().Contains(position)){
			
			if (!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showAchievements();
				
			}    
			
		}	
		
	}

	void OnGUI()
	{
		StartCoroutine(showBtn());
		if(nowShowBtn){
		}
	}
	
	/// <summary>
	/// Sets nowShowBtn once 1.5 s of scaled game time have passed since the coroutine started.
	/// </summary>
	IEnumerator showBtn(){
		yield return new WaitForSeconds(1.5f);
		
		nowShowBtn = true;
	}
}
