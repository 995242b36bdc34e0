/*
 * The Loading scene's script: the screen that asked for it puts the next scene's name in levelName,
 * and Start opens that scene.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public static string levelName;

	void Start () {
		Application.LoadLevel(levelName);
	}
}
