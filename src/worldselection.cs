/*
 * Builds the world-selection screen: Start finds each GUITexture by its scene object name, sizes
 * it from the screen dimensions, and tweens the pieces into place, with the title first and the
 * rest after a one-second delay. It then hides the lock icons of worlds the saved progress has
 * opened. While the left mouse button is held, Update hit-tests the pointer against the home and
 * world textures and loads the matching scene. World 2 needs a saved LevelsUnlocked of at least 6
 * and world 3 at least 11, both in MovementControl and in checkLocks.
 */
using UnityEngine;

public class worldselection : MonoBehaviour
{
	/// <summary>
	/// These are null until Start looks them up by name, so Update and MovementControl rely on
	/// Start having run first.
	/// </summary>
	GUITexture background;
	GUITexture brsh;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;

	GUITexture home;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture world1;
	GUITexture world3;
	GUITexture world2;
	GUITexture lock2;
	GUITexture lock3;

	/// <summary>
	/// Only the y of each vector is passed to iTween.MoveTo in Start, so x and z here have no
	/// effect on the tweens.
	/// </summary>
	Vector3 _titlePos=new Vector3(0.12f,0.79f,1);
	Vector3 _lvlconboxpos=new Vector3(0.01f,0.079f,1);
	Vector3 _homepos=new Vector3(0.3f,0.06f,1);
	Vector3 _mgamespos=new Vector3(0.37f,0.06f,1);
	Vector3 _nextpos=new Vector3(0.44f,0.075f,1);
	Vector3 _fbpos=new Vector3(0.15f,0.06f,1);
	Vector3 _lvlcomtxtpos=new Vector3(0.15f,0.67f,1);
	Vector3 _lvltxtpos=new Vector3(0.06f,0.83f,1);
	Vector3 _lboardpos=new Vector3(0.01f,0,1);
	Vector3 _googlepos=new Vector3(0.632f,0.09f,1);
	Vector3 _achpos=new Vector3(0.1f,0,1);
	Vector3 _brshpos=new Vector3(0.2f,0.2f,1);
	Vector3 _world1pos=new Vector3(0.23f,0.38f,1);
	Vector3 _world2pos=new Vector3(0.23f,0.10f,1);
	Vector3 _world3pos=new Vector3(0.23f,0.38f,1);
	Vector3 _lock2pos=new Vector3(0.23f,0.25f,1);
	Vector3 _lock3pos=new Vector3(0.23f,0.5f,1);

	int nextlevel;
	bool mgamesclicked;
	
	void Start()
	{
		background=GameObject.Find("BG").guiTexture;
		// Integer divisions such as Screen.width/12 truncate; on a 1280-pixel-wide screen that
		// gives 106, while float divisors like 1.75f keep the fraction (1280/1.75 ≈ 731.4).
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		
		brsh=GameObject.Find("completetext").guiTexture;
		brsh.pixelInset=new Rect(0,0,Screen.width/1.75f,Screen.height/2);
		
		title=GameObject.Find("title").guiTexture;
		title.pixelInset=new Rect(0,0,Screen.width/4,Screen.height/10);
		
		home=GameObject.Find("home").guiTexture;
		// Both sides come from Screen.width, so the button stays square whatever the aspect ratio.
		home.pixelInset=new Rect(0,0,Screen.width/12,Screen.width/12);

		fb=GameObject.Find("facebook").guiTexture;
		fb.pixelInset=new Rect(0,0,Screen.width/5,Screen.height/8);
		
		lvlcombox=GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset=new Rect(0,0,Screen.width/1.35f,Screen.height/1.1f);
		
		lvlcomtext=GameObject.Find("lvltext").guiTexture;
		lvlcomtext.pixelInset=new Rect(0,0,Screen.width/2.5f,Screen.width/6);
		
		lvltext=GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset=new Rect(0,0,Screen.width/2.9f,Screen.height/5.5f);
		
		lboard=GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset=new Rect(0,0,Screen.width/13,Screen.width/7.5f);
		
		google=GameObject.Find("google").guiTexture;
		google.pixelInset=new Rect(0,0,Screen.width/5,Screen.width/12);
		
		achiev=GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset=new Rect(0,0,Screen.width/13,Screen.width/7.5f);

		world1=GameObject.Find("world1").guiTexture;
		world1.pixelInset=new Rect(0,0,Screen.width/3,Screen.width/3.75f);
		
		world2=GameObject.Find("world2").guiTexture;
		world2.pixelInset=new Rect(0,0,Screen.width/3,Screen.width/4);
		
		world3=GameObject.Find("world3").guiTexture;
		world3.pixelInset=new Rect(0,0,Screen.width/3,Screen.width/4);
		
		lock2=GameObject.Find("lock2").guiTexture;
		lock2.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/10);
		
		lock3=GameObject.Find("lock3").guiTexture;
		lock3.pixelInset=new Rect(0,0,Screen.width/10,Screen.width/10);
		
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",.5,"delay",0,"easetype","easeincubic"));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1,"time",1,"delay",.2,"easetype","easeincubic"));

		// The scale and move tweens use delay 0, so the title starts animating right away.
		iTween.ScaleTo(title.gameObject,iTween.Hash("x",.1,"y",.1,"time",1,"delay",0,"easetype","easeOutElastic"));		
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1,"delay",0,"easetype","easeOutElastic"));
		
		// The delay of 1 holds these tweens until the title's one-second tweens have run their
		// course.
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("y",_homepos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvlcomtext.gameObject,iTween.Hash("y",_lvlcomtxtpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(brsh.gameObject,iTween.Hash("y",_brshpos.y,"time",.5,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(world1.gameObject,iTween.Hash("y",_world1pos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(world2.gameObject,iTween.Hash("y",_world2pos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(world3.gameObject,iTween.Hash("y",_world3pos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		
		iTween.MoveTo(lock2.gameObject,iTween.Hash("y",_lock2pos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(lock3.gameObject,iTween.Hash("y",_lock3pos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
		
		// This runs after the tweens are queued. A lock whose world is open is deactivated, and
		// its move tween has nothing to show.
		checkLocks();
		
		gameConfigs.mee.runActions(gameConfigs.OTHER_page);
	}

	void Update()
	{
		// GetMouseButton is true on every frame the button is held, not only on the first, so
		// MovementControl is called repeatedly during a press.
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// The four rectangle checks are independent ifs, not else-ifs, so a point inside several
	/// rectangles reaches each of their load calls.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(home.GetScreenRect().Contains(position))
		{	
			Application.LoadLevel("Menu");
		}
		
		if(world1.GetScreenRect().Contains(position))
		{	
			Application.LoadLevel("world1");
		}
		
		if(world2.GetScreenRect().Contains(position))
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh save the press does
			// nothing; with 8 saved, world 2 loads but world 3 does not.
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6)
			Application.LoadLevel("world2");
		}
		
		if(world3.GetScreenRect().Contains(position))
		{
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=11)
			Application.LoadLevel("world3");
		}
	}
	
	
	/// <summary>
	/// It uses the same thresholds of 6 and 11 as MovementControl, so a lock icon shows exactly
	/// when a press on its world is ignored.
	/// </summary>
	void checkLocks()
	{
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6)
		{
			if(lock2.gameObject.activeInHierarchy)
				lock2.gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=11)
		{
			if(lock3.gameObject.activeInHierarchy)
				lock3.gameObject.SetActive(false);
		}
	}
}
