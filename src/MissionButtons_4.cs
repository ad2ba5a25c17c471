/*
 * Builds the mission-select screen for missions 13 to 16 in the same way as the other menus. Awake
 * loads the four saved coin counts into LevelManager and hides missions 14 to 16. Start converts
 * each count into visible star objects and a star total. A full score shows the next mission, and
 * on mission 16 it shows ButtonGoMenu5 instead. The public methods play the click and then change
 * scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// This keeps a Button on the same GameObject as the component.
/// </summary>
[RequireComponent(typeof(Button))]

public class MissionButtons_4 : MonoBehaviour
{
	
	public GameObject Mission_13;
	public GameObject Mission_14;
	public GameObject Mission_15;
	public GameObject Mission_16;
	public GameObject ButtonGoMenu3;
	public GameObject ButtonGoMenu5;
	
	public GameObject Star1L13;
	public GameObject Star2L13;
	public GameObject Star3L13;
	
	public GameObject Star1L14;
	public GameObject Star2L14;
	public GameObject Star3L14;
	
	public GameObject Star1L15;
	public GameObject Star2L15;
	public GameObject Star3L15;

	public GameObject Star1L16;
	public GameObject Star2L16;
	public GameObject Star3L16;
	
	/// <summary>
	/// GetComponent runs on every access and finds the AudioSource that Start adds, so the handlers
	/// below should not fire before Start.
	/// </summary>
	AudioSource source {get{return GetComponent<AudioSource>();}}
	public AudioClip sound;
	
	/// <summary>
	/// A mission with no saved key reads as 0 coins here, which Start shows as no stars.
	/// </summary>
	void Awake () {
		LevelManager.coinsL13 = PlayerPrefs.GetInt("SavedCoinsL13");
		LevelManager.coinsL14 = PlayerPrefs.GetInt("SavedCoinsL14");
		LevelManager.coinsL15 = PlayerPrefs.GetInt("SavedCoinsL15");
		LevelManager.coinsL16 = PlayerPrefs.GetInt("SavedCoinsL16");
		
		// Mission_13 is not touched, so the first mission on this screen stays as the scene set
		// it.
		Mission_14.SetActive(false);
		Mission_15.SetActive(false);
		Mission_16.SetActive(false);
	}
	
	void Start () {
		gameObject.AddComponent<AudioSource>();
		source.clip = sound;
		source.playOnAwake = false;
		
			// Lvl 13
		if(LevelManager.coinsL13 == 0){
			Star1L13.SetActive(false);
			Star2L13.SetActive(false);
			Star3L13.SetActive(false);
		}
		// For mission 13, 1 to 51 coins gives one star, 52 to 104 gives two, and exactly 105 gives
		// three. For example, 52 fails the first range and passes the second, which sets
		// nivel13_estrellas to 2.
		if(LevelManager.coinsL13 >=1 && LevelManager.coinsL13 <=51){
			LevelManager.nivel13_estrellas = 1;
			Star1L13.SetActive(true);
			Star2L13.SetActive(false);
			Star3L13.SetActive(false);
		}
		if(LevelManager.coinsL13 >=52 && LevelManager.coinsL13 <=104){
			LevelManager.nivel13_estrellas = 2;
			Star1L13.SetActive(true);
			Star2L13.SetActive(true);
			Star3L13.SetActive(false);
		}
		if(LevelManager.coinsL13 == 105){
			LevelManager.nivel13_estrellas = 3;
			Star1L13.SetActive(true);
			Star2L13.SetActive(true);
			Star3L13.SetActive(true);
			// Only a perfect 105 shows Mission_14, which chains each unlock to the mission before
			// it.
			Mission_14.SetActive(true);
		}		
		//Lvl 14
		if(LevelManager.coinsL14 == 0){
			// A count of 0 hides all three stars without resetting nivel14_estrellas, which keeps
			// any earlier value.
			Star1L14.SetActive(false);
			Star2L14.SetActive(false);
			Star3L14.SetActive(false);
		}
		if(LevelManager.coinsL14 >=1 && LevelManager.coinsL14 <=51){			
			LevelManager.nivel14_estrellas = 1;
			Star1L14.SetActive(true);
			Star2L14.SetActive(false);
			Star3L14.SetActive(false);
		}
		if(LevelManager.coinsL14 >=52 && LevelManager.coinsL14 <=104){			
			LevelManager.nivel14_estrellas = 2;
			Star1L14.SetActive(true);
			Star2L14.SetActive(true);
			Star3L14.SetActive(false);
		}
		if(LevelManager.coinsL14 == 105){			
			LevelManager.nivel14_estrellas = 3;
			Star1L14.SetActive(true);
			Star2L14.SetActive(true);
			Star3L14.SetActive(true);
			Mission_15.SetActive(true);
		}
		// Lvl 15
		if(LevelManager.coinsL15 == 0){
			Star1L15.SetActive(false);
			Star2L15.SetActive(false);
			Star3L15.SetActive(false);
		}
		// For mission 15 the bands are 1 to 61, 62 to 123 and exactly 124. A count above 124
		// matches no branch, so the stars keep their scene state.
		if(LevelManager.coinsL15 >=1 && LevelManager.coinsL15 <=61){			
			LevelManager.nivel15_estrellas = 1;
			Star1L15.SetActive(true);
			Star2L15.SetActive(false);
			Star3L15.SetActive(false);
		}
		if (LevelManager.coinsL15 >=62 && LevelManager.coinsL15 <=123){			
			LevelManager.nivel15_estrellas = 2;
			Star1L15.SetActive(true);
			Star2L15.SetActive(true);
			Star3L15.SetActive(false);
		}
		if(LevelManager.coinsL15 == 124){			
			LevelManager.nivel15_estrellas = 3;
			Star1L15.SetActive(true);
			Star2L15.SetActive(true);
			Star3L15.SetActive(true);
			Mission_16.SetActive(true);
		}
		
		//Lvl 16
		if(LevelManager.coinsL16 == 0){
			Star1L16.SetActive(false);
			Star2L16.SetActive(false);
			Star3L16.SetActive(false);
		}
		// For mission 16 the bands are 1 to 69, 70 to 140 and exactly 141.
		if(LevelManager.coinsL16 >=1 && LevelManager.coinsL16 <=69){
			LevelManager.nivel16_estrellas = 1;
			Star1L16.SetActive(true);
			Star2L16.SetActive(false);
			Star3L16.SetActive(false);
		}
		if (LevelManager.coinsL16 >=70 && LevelManager.coinsL16 <=140){
			LevelManager.nivel16_estrellas = 2;
			Star1L16.SetActive(true);
			Star2L16.SetActive(true);
			Star3L16.SetActive(false);
		}
		if(LevelManager.coinsL16 == 141){
			LevelManager.nivel16_estrellas = 3;
			Star1L16.SetActive(true);
			Star2L16.SetActive(true);
			Star3L16.SetActive(true);
			// ButtonGoMenu5 is only ever switched on here and never hidden.
			ButtonGoMenu5.SetActive(true);	
		}		
	}
	
	/// <summary>
	/// PlayOneShot is issued before LoadLevel, so the click starts just as the scene change begins.
	/// </summary>
	public void Mission13 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_13");
	}
	public void Mission14 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_14");
	}
	public void Mission15 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_15");
	}
	public void Mission16 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_16");
	}
	public void GoMenu3 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Menu_3");
	}
	public void GoMenu5 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Menu_5");
	}
	public void Exit () {
		source.PlayOneShot(sound);
		Application.Quit();
	}
}
