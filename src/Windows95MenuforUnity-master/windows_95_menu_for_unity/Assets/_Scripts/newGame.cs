/*
 * Sets the PlayerPrefs integer key RM to 0 when NewGame is called.
 */
using UnityEngine;

public class newGame : MonoBehaviour {

	public void NewGame () {
        PlayerPrefs.SetInt("RM", 0);
	}
}
