/*
 * Loads the named scene asynchronously behind a loading canvas and mirrors its progress into a
 * slider each frame; also exposes a quit action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScript : MonoBehaviour {

	public string sceneName;

	public Canvas Loading;

	public Slider progressBar;

	AsyncOperation status;

	//starts load routine
	public void LoadArea() {
		Loading.enabled = true;
		status = SceneManager.LoadSceneAsync(sceneName);
		Cursor.lockState = CursorLockMode.None;
       	Cursor.visible = false;
	}

	//sets value in loading bar to progress
	void Update() {
		// Status stays null until LoadArea runs, so nothing updates before then.
		if (status != null && Loading.enabled) {
			progressBar.value = status.progress;
		} 
	}

	//quit game
	public void Quit()
   	{
		Application.Quit();
		Cursor.lockState = CursorLockMode.None;
       	Cursor.visible = false;
	}
}
