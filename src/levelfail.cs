/*
 * Builds the level-failed screen. On start it finds its GUI textures by scene object name, sizes
 * each one relative to the screen, and plays iTween fades and slide-ins. Two seconds later it runs
 * the page actions registered for this screen. On each new left-click or tap, ignored while the
 * more-games view is open, it hit-tests the home and retry buttons: home loads the menu scene, and
 * retry reloads the failed level through the loading scene. The level number is captured once in
 * Start, so retry targets the level that was current when this screen opened.
 */
using UnityEngine;

public class levelfail : MonoBehaviour {
		
		private GUITexture background;
		private GUITexture brsh;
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
		
		private Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1);
		private Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
		private Vector3 _homepos = new Vector3(0.3f, 0.6f, 1);
		private Vector3 _retrypos = new Vector3(0.23f, 0.4f, 1);
		private Vector3 _mgamespos = new Vector3(0.37f, 0.2f, 1);
		private Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
		private Vector3 _fbpos = new Vector3(0.15f, 0.01f, 1);
		private Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.4f, 1);
		private Vector3 _lvltxtpos = new Vector3(0.06f, 0.835f, 1);
		private Vector3 _lboardpos = new Vector3(0.01f, 0, 1);
		private Vector3 _googlepos = new Vector3(0.632f, 0.04f, 1);
		private Vector3 _achpos = new Vector3(0.1f, 0, 1);
		private Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1);
		
		private int reloadlevel;
		
		private bool mgamesclicked ;
		
		void Start () {
			
			// Copied into a field at start, so retry builds the scene name from the level that
			// just failed even if the static value changes afterwards.
			reloadlevel = JControlledCar.currentlevel;
			
			background = GameObject.Find("BG").guiTexture;
			background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
			
			brsh = GameObject.Find("completetext").guiTexture;
			brsh.pixelInset = new Rect(0,0,Screen.width/1.75f,Screen.height/2);
			title = GameObject.Find("title").guiTexture;
			title.pixelInset = new Rect(0,0,Screen.width/4,Screen.height/10);	

			home = GameObject.Find("home").guiTexture;
			// Home and replay take both sides from Screen.width, so they keep nearly the same
			// shape on any aspect ratio. At 1280 px wide each is about 116 by 107 px.
			home.pixelInset = new Rect(0,0,Screen.width/11,Screen.width/12);	
			retry = GameObject.Find("replay").guiTexture;
			retry.pixelInset = new Rect(0,0,Screen.width/11,Screen.width/12);	
			fb = GameObject.Find("facebook").guiTexture;
			fb.pixelInset = new Rect(0,0,Screen.width/5,Screen.height/8);	
			
			lvlcombox = GameObject.Find("innerbox").guiTexture;
			lvlcombox.pixelInset = new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);	
			lvlcomtext =GameObject.Find("lvltext").guiTexture;
			lvlcomtext.pixelInset = new Rect(0,0,Screen.width/5f,Screen.height/8);			
			lvltext =GameObject.Find("leveltext").guiTexture;
			lvltext.pixelInset = new Rect(0,0,Screen.width/2,Screen.width/18);		
				
			lboard = GameObject.Find("lBorad").guiTexture;
			lboard.pixelInset = new Rect(0,0,Screen.width/13,Screen.height/7.5f);
			google = GameObject.Find("google").guiTexture;
			google.pixelInset = new Rect(0,0,Screen.width/5,Screen.height/12);	
			achiev=GameObject.Find("Achievements").guiTexture;
			achiev.pixelInset = new Rect(0,0,Screen.width/13,Screen.height/7.5f);
			
			//animations
			iTween.FadeTo (background.gameObject, iTween.Hash("alpha", 1 , "time", 0.5f,"delay", 0  ,"easetype","easeincubic" ));
			iTween.FadeTo (title.gameObject, iTween.Hash("alpha", 1 , "time", 1,"delay", 0.2  ,"easetype","easeincubic" ));
			// The title grows with an elastic overshoot while it moves. Each MoveTo here passes
			// only y, so the x set in the scene is kept.
			iTween.ScaleTo (title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 1,"delay", 0 ,"easetype", "easeOutElastic"));	
			iTween.MoveTo (title.gameObject, iTween.Hash("y", _titlePos.y, "time", 1,"delay", 0 ,"easetype", "easeOutElastic"));
			// The panel and buttons wait one second, which is when the title's one-second tween
			// ends, and then slide in over half a second or more.
			iTween.MoveTo (lvlcombox.gameObject, iTween.Hash("y", _lvlconboxpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));
			
			iTween.MoveTo (home.gameObject, iTween.Hash("y", 0.45, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			iTween.MoveTo (retry.gameObject, iTween.Hash("y", 0.45, "time", 0.75f,"delay", 1 ,"easetype", "easeOutQuint"));	
			iTween.MoveTo (fb.gameObject, iTween.Hash("y", _fbpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			
			iTween.MoveTo (lvlcomtext.gameObject, iTween.Hash("y", _lvlcomtxtpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			iTween.MoveTo (lvltext.gameObject, iTween.Hash("y", _lvltxtpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			
			iTween.MoveTo (lboard.gameObject, iTween.Hash("y", _lboardpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			iTween.MoveTo (google.gameObject, iTween.Hash("y", _googlepos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			iTween.MoveTo (achiev.gameObject, iTween.Hash("y", _achpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			iTween.MoveTo (brsh.gameObject, iTween.Hash("y", _brshpos.y, "time", 0.5f,"delay", 1 ,"easetype", "easeOutQuint"));	
			
			// Deferred by two seconds so the page actions run after the slide-ins, which all
			// finish by 1.75 s.
			Invoke("Showad",2);
			
		}
		
		void Showad(){
			
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
			
		}
		
		void Update () {
			
			// GetMouseButtonDown is true only on the frame of the press, so holding down does not
			// trigger a load every frame. Unity also reports a single touch as mouse button 0.
			if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing) {

				MovementControl(Input.mousePosition);

			}
		}	
		
			
			void MovementControl (Vector2 position ){
				
				if(home.GetScreenRect().Contains(position)){	
					Application.LoadLevel("Menu");

				}
				
				if(retry.GetScreenRect().Contains(position)){					
					// Scene names are LEVEL plus the number. After failing level 3, for example,
					// LEVEL3 is handed to the Loading scene through a static field.
					Loading.levelName="LEVEL"+reloadlevel;
					Application.LoadLevel("Loading");

				}
				
			}
		
			
}
