/*
 * The save keys of the game's PlayerPrefs: levels unlocked, the total score and the unlock flags
 * of trucks 2 to 5.
 */
public class gameEnum {
	public const string LevelsUnlocked = "LevelsUnlocked";
	public const string Score = "Score";
	public const string Truck2UnLocked = "Truck2UnLocked";
	public const string Truck3UnLocked = "Truck3UnLocked";
	public const string Truck4UnLocked = "Truck4UnLocked";
	public const string Truck5UnLocked = "Truck5UnLocked";
}
