/*
 * Freezes gameplay by setting Time.timeScale to 0 while PauseUI is shown, and sets it back to 1
 * when play resumes or restarts.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject ButtonPause;
	public GameObject PauseUI;

	/// <summary>
	/// This resets the scale on each scene load, so a scene loaded while paused still runs.
	/// </summary>
	void Awake () {
		Time.timeScale = 1f;
	}

	public void OnPause () {
		PauseUI.SetActive(true);
		ButtonPause.SetActive(false);
		Time.timeScale = 0f;
	}

	public void Resume () {
		PauseUI.SetActive(false);
		ButtonPause.SetActive(true);
		Time.timeScale = 1f;
	}

	public void Restart () {
		Application.LoadLevel(Application.loadedLevel);
		GameMaster.coins = 0;
		Time.timeScale = 1f;
	}

	public void MainMenu () {
		Application.LoadLevel("Menu");
	}

	public void Quit () {
		Application.Quit();
	}

}
