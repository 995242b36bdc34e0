/*
 * Runs a level-select screen. Start looks up each GUITexture by its scene object name, sizes it
 * from the screen dimensions, and slides or fades it into place with iTween, then calls checkLocks
 * to mark unlocked levels. Update passes the mouse position to MovementControl on every frame the
 * left button is held. MovementControl hit-tests the textures and either loads a scene, hands a
 * level name to the loading scene through loadGame, or switches between a page showing levels one
 * to three and a page showing levels four and five. Unlock state is the saved LevelsUnlocked
 * integer in PlayerPrefs, which both the hit tests and checkLocks read.
 */
using UnityEngine;

public class world1 : MonoBehaviour {
	
	//GUITextures
	private GUITexture background;
	private GUITexture brsh;
	private GUITexture lboard;
	private GUITexture google;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture lvlcomtext;
	private GUITexture lvlcombox;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture level1;
	private GUITexture level3;
	private GUITexture level2;
	private GUITexture level4;
	private GUITexture level5;
	private GUITexture lock2,lock3,lock4,lock5;
	private GUITexture rightarrow,leftarrow;
	private int nextlevel;
	
	
	//GUITexture Positions
	private Vector3 _titlePos = new Vector3 (0.12f, 0.79f, 1);
	private Vector3 _lvlconboxpos = new Vector3 (0.01f, 0.079f, 1);
	private Vector3 _homepos = new Vector3 (0.3f, 0.08f, 1);
	private Vector3 _mgamespos = new Vector3 (0.37f, 0.7f, 1);
	private Vector3 _nextpos = new Vector3 (0.44f, 0.075f, 1);
	private Vector3 _fbpos = new Vector3 (0.15f, 0.06f, 1);
	private Vector3 _lvlcomtxtpos = new Vector3 (0.15f, 0.65f, 1);
	private Vector3 _lvltxtpos = new Vector3 (0.06f, 0.6f, 1);
	private Vector3 _lboardpos = new Vector3 (0.01f, 0f, 1);
	private Vector3 _googlepos = new Vector3 (0.632f, 0.09f, 1);
	private Vector3 _achpos = new Vector3 (0.1f, 0f, 1);
	private Vector3 _brshpos = new Vector3 (0.2f, 0.2f, 1);
	/// <summary>
	/// All five level buttons share the target height 0.12, so they end up in one row and keep
	/// their x from the scene.
	/// </summary>
	private Vector3 _level1pos = new Vector3 (0.23f, 0.12f, 1);
	private Vector3 _level2pos = new Vector3 (0.23f, 0.12f, 1);
	private Vector3 _level3pos = new Vector3 (0.23f, 0.12f, 1);
	private Vector3 _level4pos = new Vector3 (0.23f, 0.12f, 1);
	private Vector3 _level5pos = new Vector3 (0.23f, 0.12f, 1);
	private Vector3 _lock2pos = new Vector3 (-0.16f, 0.5f, 1);
	private Vector3 _lock3pos = new Vector3 (0.23f, 0.30f, 1);
	private Vector3 _lock4pos = new Vector3 (0.23f, 0.45f, 1);
	private Vector3 _lock5pos = new Vector3 (0.23f, 0.45f, 1);
	
	
	/// <summary>
	/// GameObject.Find returns only active objects, so every named object, including level4,
	/// level5, lock4 and lock5, must be active when the scene starts, or the .guiTexture access
	/// throws.
	/// </summary>
	void Start () {
		
		//Background
		background = GameObject.Find ("BG").guiTexture;
		background.pixelInset = new Rect(0,0, Screen.width, Screen.height);
		
		//brush
		brsh = GameObject.Find ("completetext").guiTexture;
		brsh.pixelInset = new Rect (0, 0, Screen.width / 1.75f, Screen.height / 2);
		//Header Text
		title = GameObject.Find ("title").guiTexture;
		// The title's height comes from Screen.width, not Screen.height, so its shape follows the
		// width alone: at 1280 wide it is about 853 by 128 pixels.
		title.pixelInset = new Rect (0, 0, Screen.width / 1.5f, Screen.width / 10);
		//Home Button
		home = GameObject.Find ("home").guiTexture;
		// Screen.width / 12 divides two ints, so the fraction is dropped: 1280 / 12 gives 106.
		// Divisors written with f, such as 9.7f, keep the fraction.
		home.pixelInset = new Rect (0, 0, Screen.width / 12, Screen.width / 12);
		//Minigame button
		mgames = GameObject.Find ("mgames").guiTexture;
		mgames.pixelInset = new Rect (0, 0, Screen.width / 9.7f, Screen.width / 11);
		//Facebook
		fb = GameObject.Find ("facebook").guiTexture;
		fb.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.height / 8);
		//Level Completion Box
		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect (0, 0, Screen.width / 1.35f, Screen.height / 1.1f);
		//Level Completion Text
		lvlcomtext = GameObject.Find ("lvltext").guiTexture;
		lvlcomtext.pixelInset = new Rect (0, 0, Screen.width / 1.75f, Screen.width / 6);
		
		//Level text
		lvltext = GameObject.Find ("leveltext").guiTexture;
		lvltext.pixelInset = new Rect (0, 0, Screen.width / 2.9f, Screen.height / 5.5f);
		//Leaderboards
		lboard = GameObject.Find ("lBorad").guiTexture;
		lboard.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.height / 7.5f);
		//Google Plus
		google = GameObject.Find ("google").guiTexture;
		google.pixelInset = new Rect (0, 0, Screen.width / 5, Screen.height / 12);
		//Achievements
		achiev = GameObject.Find ("Achievements").guiTexture;
		achiev.pixelInset = new Rect (0, 0, Screen.width / 13, Screen.height / 7.5f);
		//Level1
		level1 = GameObject.Find ("level1").guiTexture;
		// At 1280 wide each level button is 213 by 512 pixels, because 1280 / 6 truncates and 1280
		// / 2.5f is exact.
		level1.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 2.5f);
		//Level2
		level2 = GameObject.Find ("level2").guiTexture;
		level2.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 2.5f);
		//Level3
		level3 = GameObject.Find ("level3").guiTexture;
		level3.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 2.5f);
		//Level4
		level4 = GameObject.Find ("level4").guiTexture;
		level4.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 2.5f);
		//Level5
		level5 = GameObject.Find ("level5").guiTexture;
		level5.pixelInset = new Rect (0, 0, Screen.width / 6, Screen.width / 2.5f);
		//Lock2
		lock2 = GameObject.Find ("lock2").guiTexture;
		lock2.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 10);
		//Lock3
		lock3 = GameObject.Find ("lock3").guiTexture;
		lock3.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 10);
		//Lock4
		lock4 = GameObject.Find ("lock4").guiTexture;
		lock4.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 10);
		//Lock5
		lock5 = GameObject.Find ("lock5").guiTexture;
		lock5.pixelInset = new Rect (0, 0, Screen.width / 8, Screen.width / 10);
		
		
		//Left Arrow
		leftarrow = GameObject.Find ("Leftarrow").guiTexture;
		// Both arrows are square: at 1280 wide, 1280 / 22 gives 58 pixels a side.
		leftarrow.pixelInset = new Rect (0,0, Screen.width / 22, Screen.width / 22);
		
		//Right Arrow
		rightarrow = GameObject.Find ("Rightarrow").guiTexture;
		rightarrow.pixelInset = new Rect (0,0, Screen.width / 22, Screen.width / 22);
		
		
		//ANIMATIONS
		
		
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1, "time",0.5, "delay",0, "easetype","easeincubic"));
		
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1, "time",1, "delay",0.2, "easetype","easeincubic"));
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",0.1, "y", 0.1, "time",1, "delay",0, "easetype","easeOutElastic"));
		// Only the y of each stored position is passed to MoveTo, so the x and z of those fields
		// have no effect and each texture keeps its scene x.
		iTween.MoveTo(title.gameObject, iTween.Hash("y",_titlePos.y, "time",1, "delay",0, "easetype","easeOutElastic"));
		
		iTween.MoveTo(lvlcombox.gameObject, iTween.Hash("y",_lvlconboxpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		
		iTween.MoveTo(home.gameObject, iTween.Hash("y",_homepos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(mgames.gameObject, iTween.Hash("y",_mgamespos.y, "time",1, "delay",1, "easetype","easeOutQuint"));
		
		iTween.MoveTo(fb.gameObject, iTween.Hash("y",_fbpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		
		iTween.MoveTo(lvlcomtext.gameObject, iTween.Hash("y",_lvlcomtxtpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject, iTween.Hash("y",_lvltxtpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		
		iTween.MoveTo(lboard.gameObject, iTween.Hash("y",_lboardpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject, iTween.Hash("y",_googlepos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		
		iTween.MoveTo(achiev.gameObject, iTween.Hash("y",_achpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		
		iTween.MoveTo(brsh.gameObject, iTween.Hash("y",_brshpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
		
		// Level buttons take 0.75 s, a little longer than the 0.5 s used by most other elements.
		iTween.MoveTo(level1.gameObject, iTween.Hash("y",_level1pos.y, "time",0.75f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(level2.gameObject, iTween.Hash("y",_level2pos.y, "time",0.75f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(level3.gameObject, iTween.Hash("y",_level3pos.y, "time",0.75f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(level4.gameObject, iTween.Hash("y",_level4pos.y, "time",0.75f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(level5.gameObject, iTween.Hash("y",_level5pos.y, "time",0.75f, "delay",1, "easetype","easeOutQuint"));
		
		// The locks move in 0.05 s, so they jump to their places at about the one-second mark
		// instead of gliding.
		iTween.MoveTo(lock2.gameObject, iTween.Hash("y",_lock2pos.y, "time",0.05f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(lock3.gameObject, iTween.Hash("y",_lock3pos.y, "time",0.05f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(lock4.gameObject, iTween.Hash("y",_lock4pos.y, "time",0.05f, "delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(lock5.gameObject, iTween.Hash("y",_lock5pos.y, "time",0.05f, "delay",1, "easetype","easeOutQuint"));
		
		// Runs after every lock and level field is assigned, because checkLocks reads them.
		// Nothing else calls it, so texture swaps happen once per scene load.
		checkLocks();
		gameConfigs.mee.runActions(gameConfigs.OTHER_page);
	}
	
	void Update () {
		
		// GetMouseButton stays true on every frame the button is held, not only the press frame,
		// so one click can call MovementControl many times.
		if(Input.GetMouseButton(0)) {
			
			MovementControl(Input.mousePosition);
		}
	}
	
	
	//Takes the mouse and gets the possible buttons to be clicked.
	private void MovementControl (Vector2 position)
	{
		// Each test is its own if, not else-if, so a position inside overlapping rects triggers
		// every matching branch in the same call.
		if (home.GetScreenRect().Contains(position)) {
			Application.LoadLevel("Menu");
		}
		if (level1.GetScreenRect().Contains(position)) {
			loadGame ("level1");
		}
		// GetInt returns 0 when the key is absent, so on a fresh save only level1 responds. If the
		// stored value is 3, level2 and level3 load while level4 and level5 ignore clicks.
		if (level2.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2) {
			loadGame ("level2");
		}
		if (level3.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3) {
			loadGame ("level3");
		}
		if (level4.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4) {
			loadGame ("level4");
		}
		if (level5.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5) {
			loadGame ("level5");
		}
		if (mgames.GetScreenRect().Contains(position)) {
			// The minigames button goes through loadGame, so "world" opens by way of the loading
			// scene rather than directly.
			loadGame ("world");
		}
		// Shows the second page. It hides levels one to three and locks two and three, shows
		// levels four and five with their locks, and swaps which arrow is visible. The left-arrow
		// test below runs after leftarrow has just been activated, within the same call.
		if (rightarrow.GetScreenRect().Contains(position)) {
			
			level1.gameObject.SetActive(false);
			level2.gameObject.SetActive(false);
			level3.gameObject.SetActive(false);
			
			
			level4.gameObject.SetActive(true);
			level5.gameObject.SetActive(true);
			
			
			leftarrow.gameObject.SetActive(true);
			
			
			rightarrow.gameObject.SetActive(false);
			
			lock2.gameObject.SetActive(false);
			lock3.gameObject.SetActive(false);
			lock4.gameObject.SetActive(true);
			lock5.gameObject.SetActive(true);
			
			
		}
		// Reverses the right-arrow branch and returns to the first page: levels one to three and
		// locks two and three show, the rest hide.
		if (leftarrow.GetScreenRect().Contains(position)) {
			
			level1.gameObject.SetActive(true);
			level2.gameObject.SetActive(true);
			level3.gameObject.SetActive(true);
			
			
			level4.gameObject.SetActive(false);
			level5.gameObject.SetActive(false);
			
			lock2.gameObject.SetActive(true);
			lock3.gameObject.SetActive(true);
			lock4.gameObject.SetActive(false);
			lock5.gameObject.SetActive(false);
			
			leftarrow.gameObject.SetActive(false);
			
			rightarrow.gameObject.SetActive(true);
		}
	}
	//this handles when the user clicks a certain button.
	private void loadGame (string levelName)
	{
		//we just pass the textual name of the level we want to load into that level.
		Loading.levelName = levelName;
		
		//here we load the actual level.
		Application.LoadLevel ("Loading");
	}
	
	/// <summary>
	/// Checks the locks and sees if a user has unlocked a level
	/// </summary>
	private void checkLocks (){
		
		// A level's texture is replaced only when the saved count reaches it and its lock object
		// is active at that moment. Because this runs from Start, a level whose lock is inactive
		// at scene start keeps its scene texture even when unlocked. Only the level's texture
		// changes; the lock object itself is not hidden or moved, and level1 is never touched.
		if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2) && (lock2.gameObject.activeInHierarchy)) {
			level2.guiTexture.texture = Resources.Load("levelUnlocked") as Texture2D;	
		}
		if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3) && (lock3.gameObject.activeInHierarchy)) {
			level3.guiTexture.texture = Resources.Load("levelUnlocked") as Texture2D;
		}
		if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4) && (lock4.gameObject.activeInHierarchy)) {
			level4.guiTexture.texture = Resources.Load("levelUnlocked") as Texture2D;
		}
		// Five is the highest count checked, so any stored value above 5 acts the same as 5.
		if ((PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5  && (lock5.gameObject.activeInHierarchy))) {
			level5.guiTexture.texture = Resources.Load("levelUnlocked") as Texture2D;		}
	}
	
}
