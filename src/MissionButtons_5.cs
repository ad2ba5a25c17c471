/*
 * Runs the mission-select screen for missions 17 to 20. Awake reads the saved coin counts from
 * PlayerPrefs into LevelManager statics and hides missions 18 to 20. Start, which runs after
 * Awake, adds the click AudioSource and turns each count into star objects and a star total.
 * Reaching the exact top count of a mission reveals the next mission, and on mission 20 it reveals
 * ButtonGoMenu6. The public methods play the click and then load a scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Button))]

public class MissionButtons_5 : MonoBehaviour
{
	
	public GameObject Mission_17;
	public GameObject Mission_18;
	public GameObject Mission_19;
	public GameObject Mission_20;
	public GameObject ButtonGoMenu4;
	public GameObject ButtonGoMenu6;
	
	public GameObject Star1L17;
	public GameObject Star2L17;
	public GameObject Star3L17;
	
	public GameObject Star1L18;
	public GameObject Star2L18;
	public GameObject Star3L18;
	
	public GameObject Star1L19;
	public GameObject Star2L19;
	public GameObject Star3L19;
	
	public GameObject Star1L20;
	public GameObject Star2L20;
	public GameObject Star3L20;
	
	/// <summary>
	/// The AudioSource is fetched fresh each time and only exists once Start has added it.
	/// </summary>
	AudioSource source {get{return GetComponent<AudioSource>();}}
	public AudioClip sound;
	
	/// <summary>
	/// Missing PlayerPrefs keys read as 0, which counts as an unplayed mission with no stars.
	/// </summary>
	void Awake () {
		LevelManager.coinsL17 = PlayerPrefs.GetInt("SavedCoinsL17");
		LevelManager.coinsL18 = PlayerPrefs.GetInt("SavedCoinsL18");
		LevelManager.coinsL19 = PlayerPrefs.GetInt("SavedCoinsL19");
		LevelManager.coinsL20 = PlayerPrefs.GetInt("SavedCoinsL20");
		
		// Missions 18 to 20 stay hidden unless Start finds a perfect score on the mission before
		// each one.
		Mission_18.SetActive(false);
		Mission_19.SetActive(false);
		Mission_20.SetActive(false);
	}
	
	void Start () {
		gameObject.AddComponent<AudioSource>();
		source.clip = sound;
		source.playOnAwake = false;
		
			// Lvl 17
		if(LevelManager.coinsL17 == 0){
			Star1L17.SetActive(false);
			Star2L17.SetActive(false);
			Star3L17.SetActive(false);
		}
		// For mission 17, 1 to 55 coins is one star, 56 to 111 is two, and exactly 112 is three.
		// Only one of the four disjoint checks can match a given count.
		if(LevelManager.coinsL17 >=1 && LevelManager.coinsL17 <=55){
			LevelManager.nivel17_estrellas = 1;
			Star1L17.SetActive(true);
			Star2L17.SetActive(false);
			Star3L17.SetActive(false);
		}
		if(LevelManager.coinsL17 >=56 && LevelManager.coinsL17 <=111){
			LevelManager.nivel17_estrellas = 2;
			Star1L17.SetActive(true);
			Star2L17.SetActive(true);
			Star3L17.SetActive(false);
		}
		if(LevelManager.coinsL17 == 112){
			LevelManager.nivel17_estrellas = 3;
			Star1L17.SetActive(true);
			Star2L17.SetActive(true);
			Star3L17.SetActive(true);
			// With 112 coins Mission_18 appears, but with 111 it stays hidden.
			Mission_18.SetActive(true);
		}		
		//Lvl 18
		if(LevelManager.coinsL18 == 0){
			Star1L18.SetActive(false);
			Star2L18.SetActive(false);
			Star3L18.SetActive(false);
		}
		// For mission 18, 110 coins lands in the 55 to 110 band and gives two stars, while 111
		// gives three and shows Mission_19.
		if(LevelManager.coinsL18 >=1 && LevelManager.coinsL18 <=54){			
			LevelManager.nivel18_estrellas = 1;
			Star1L18.SetActive(true);
			Star2L18.SetActive(false);
			Star3L18.SetActive(false);
		}
		if(LevelManager.coinsL18 >=55 && LevelManager.coinsL18 <=110){			
			LevelManager.nivel18_estrellas = 2;
			Star1L18.SetActive(true);
			Star2L18.SetActive(true);
			Star3L18.SetActive(false);
		}
		if(LevelManager.coinsL18 == 111){			
			LevelManager.nivel18_estrellas = 3;
			Star1L18.SetActive(true);
			Star2L18.SetActive(true);
			Star3L18.SetActive(true);
			Mission_19.SetActive(true);
		}
		// Lvl 19
		if(LevelManager.coinsL19 == 0){
			// A count of 0 clears the stars but leaves nivel19_estrellas unchanged from any
			// earlier value.
			Star1L19.SetActive(false);
			Star2L19.SetActive(false);
			Star3L19.SetActive(false);
		}
		// For mission 19, 1 to 52 coins is one star, 53 to 106 is two, and exactly 107 is three.
		// Any count above 107 falls through every branch.
		if(LevelManager.coinsL19 >=1 && LevelManager.coinsL19 <=52){			
			LevelManager.nivel19_estrellas = 1;
			Star1L19.SetActive(true);
			Star2L19.SetActive(false);
			Star3L19.SetActive(false);
		}
		if (LevelManager.coinsL19 >=53 && LevelManager.coinsL19 <=106){			
			LevelManager.nivel19_estrellas = 2;
			Star1L19.SetActive(true);
			Star2L19.SetActive(true);
			Star3L19.SetActive(false);
		}
		if(LevelManager.coinsL19 == 107){			
			LevelManager.nivel19_estrellas = 3;
			Star1L19.SetActive(true);
			Star2L19.SetActive(true);
			Star3L19.SetActive(true);
			Mission_20.SetActive(true);
		}
		
		//Lvl 20
		if(LevelManager.coinsL20 == 0){
			Star1L20.SetActive(false);
			Star2L20.SetActive(false);
			Star3L20.SetActive(false);
		}
		// Mission 20 uses the bands 1 to 75 and 76 to 153, and exactly 154 earns three stars.
		if(LevelManager.coinsL20 >=1 && LevelManager.coinsL20 <=75){
			LevelManager.nivel20_estrellas = 1;
			Star1L20.SetActive(true);
			Star2L20.SetActive(false);
			Star3L20.SetActive(false);
		}
		if (LevelManager.coinsL20 >=76 && LevelManager.coinsL20 <=153){
			LevelManager.nivel20_estrellas = 2;
			Star1L20.SetActive(true);
			Star2L20.SetActive(true);
			Star3L20.SetActive(false);
		}
		if(LevelManager.coinsL20 == 154){
			LevelManager.nivel20_estrellas = 3;
			Star1L20.SetActive(true);
			Star2L20.SetActive(true);
			Star3L20.SetActive(true);
			// The last mission on this screen opens the next menu rather than another mission, and
			// nothing hides ButtonGoMenu6 for lower counts.
			ButtonGoMenu6.SetActive(true);
		}		
	}
	
	/// <summary>
	/// Each scene loader plays the click first, then loads the scene by name.
	/// </summary>
	public void Mission17 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_17");
	}
	public void Mission18 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_18");
	}
	public void Mission19 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_19");
	}
	public void Mission20 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_20");
	}
	public void GoMenu4 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Menu_4");
	}
	public void GoMenu6 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Menu_6");
	}
	public void Exit () {
		source.PlayOneShot(sound);
		Application.Quit();
	}
}
