/*
 * Shows and unlocks the mouse cursor when the victory scene starts.
 */
using UnityEngine;

public class victory_scene_script : MonoBehaviour {

	void Start () {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

    }

    void Update () {
		
	}
}
