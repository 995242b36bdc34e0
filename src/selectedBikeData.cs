/*
 * Runs the truck selection screen. Start turns the saved level count into truck unlock flags in
 * PlayerPrefs, hides the lock icon of each unlocked truck and runs the configs action for this
 * page. Update casts a ray from the main camera on each click. A hit on an unlocked truck stores
 * its name in the static selectedbike and moves on through goToOtherLevel. A click on the share
 * button unlocks truck 2.
 */
using UnityEngine;
using Facebook;

public class selectedBikeData : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen name outlives the load of the next scene.
    /// </summary>
    public static string selectedbike;
    RaycastHit hit = new RaycastHit();
    Ray ray = new Ray();
    GameObject lockTex2, lockTex3, lockTex4, lockTex5;
    static GameObject fbShareButton;
    public static bool cameFromLevelCompeter;

    GameObject fiveUnlock, sevenUnlock, eightUnlock, nineUnlock;
    int bikesUnlocked;
    public static selectedBikeData mee;
    // Use this for initialization
    void Start()
    {
        mee = this;
        fiveUnlock = GameObject.Find("5Unlock");
        sevenUnlock = GameObject.Find("7Unlock");
        eightUnlock = GameObject.Find("8Unlock");
        nineUnlock = GameObject.Find("9Unlock");
        lockTex2 = GameObject.Find("fbshare");
        lockTex3 = GameObject.Find("lock3");
        lockTex4 = GameObject.Find("lock4");
        lockTex5 = GameObject.Find("lock5");

		// Thresholds 5, 9 and 13 unlock trucks 3, 4 and 5, e.g. a count of 9 sets the flags for
		// trucks 3 and 4; GetInt gives 0 when no count is saved, so nothing unlocks, and flags
		// here are only ever set, never cleared.
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 5)
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "true");

		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 9)
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "true");

		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) >= 13)
			PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "true");

        checkBikesLockStatus();
        unlockShareBike();
			gameConfigs.mee.runActions (gameConfigs.OTHER_page);
    }
    // Update is called once per frame
    void Update()
    {
        // Reacts only on the frame the button goes down, and not while the more-games view is
        // showing.
        if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Only objects within 100 units of the camera can be picked.
            if (Physics.Raycast(ray, out hit, 100))
            {



                // Truck 1 needs no flag; the others need their flag to equal the exact string
                // "true".
                if (hit.transform.name == "truck1")
                {
                    selectedbike = "truck1";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck2" && PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
                {
                    selectedbike = "truck2";
                    goToOtherLevel();
                }

                if (hit.transform.name == "truck3" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
                {
                    selectedbike = "truck3";
                    goToOtherLevel();
                }
                if (hit.transform.name == "truck4" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
                {
                        selectedbike = "truck4";									
						goToOtherLevel();
                }
                if (hit.transform.name == "truck5" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
                {
                    selectedbike = "truck5";
                    goToOtherLevel();
                }
            }
                // The share button is tested whether or not the raycast hit something, and unlocks
                // truck 2 right after the share call without waiting for its result.
                if (lockTex2.guiTexture.HitTest(Input.mousePosition) && lockTex2.activeInHierarchy)
                {
                    GameConfigs2015.shareNew();
										PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "true");
										checkBikesLockStatus();

                }

        }


    }
    /// <summary>
    /// When cameFromLevelCompeter is set, the first selection only clears it and stays on this
    /// screen; the next one sets the loading target to world and loads the Loading scene.
    /// </summary>
    void goToOtherLevel()
    {
        if (!cameFromLevelCompeter)
        {
            Loading.levelName = "world";
            Application.LoadLevel("Loading");
        }
        else
            cameFromLevelCompeter = false;
    }
    public void checkBikesLockStatus()
    {
        // The share button is sized width / 4.08 by about width / 20.3 (2.72 and 13.54, each times
        // 1.5), and each lock is a square a tenth of the screen width.
        lockTex2.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 2.72f/1.5f, Screen.width / 13.54f / 1.5f);
        lockTex3.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 10);
        lockTex4.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 10);
        lockTex5.guiTexture.pixelInset = new Rect(0f, 0f, Screen.width / 10, Screen.width / 10);
        // Locks are only ever deactivated here, never shown again, so an unlock made during the
        // scene takes effect on this call without a reload.
        if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
        {
            if (lockTex2.gameObject.activeInHierarchy)
                lockTex2.SetActive(false);
        }
        if (PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
        {
            if (lockTex3.gameObject.activeInHierarchy)
                lockTex3.SetActive(false);
        }
        if (PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
        {
            if (lockTex4.gameObject.activeInHierarchy)
                lockTex4.SetActive(false);
        }
        if (PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
        {
            if (lockTex5.gameObject.activeInHierarchy)
                lockTex5.SetActive(false);
        }
    }
    public static void unlockShareBike()
    {
    }
}
