/*
 * Builds the mission-select screen for missions 9 to 12. Awake copies each saved coin count from
 * PlayerPrefs into LevelManager and hides missions 10 to 12. Start maps each count to zero to
 * three visible stars and a LevelManager star total. Three stars on a mission unlock the next
 * mission, and three stars on mission 12 show ButtonGoMenu4. The public methods play the click
 * sound, then load a scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity adds a Button to this GameObject along with this component if it lacks one.
/// </summary>
[RequireComponent(typeof(Button))]

public class MissionButtons_3 : MonoBehaviour
{
	
	public GameObject Mission_9;
	public GameObject Mission_10;
	public GameObject Mission_11;
	public GameObject Mission_12;
	public GameObject ButtonGoMenu2;
	public GameObject ButtonGoMenu4;
	
	public GameObject Star1L9;
	public GameObject Star2L9;
	public GameObject Star3L9;
	
	public GameObject Star1L10;
	public GameObject Star2L10;
	public GameObject Star3L10;
	
	public GameObject Star1L11;
	public GameObject Star2L11;
	public GameObject Star3L11;
	
	public GameObject Star1L12;
	public GameObject Star2L12;
	public GameObject Star3L12;
	
	/// <summary>
	/// This is looked up on every access, and Start is what adds the AudioSource, so the public
	/// methods below rely on Start having run.
	/// </summary>
	AudioSource source {get{return GetComponent<AudioSource>();}}
	public AudioClip sound;
	
	/// <summary>
	/// Awake runs before Start, so the counts are set when Start reads them, and GetInt gives 0 for
	/// a key that was never saved.
	/// </summary>
	void Awake () {
		LevelManager.coinsL9 = PlayerPrefs.GetInt("SavedCoinsL9");
		LevelManager.coinsL10 = PlayerPrefs.GetInt("SavedCoinsL10");
		LevelManager.coinsL11 = PlayerPrefs.GetInt("SavedCoinsL11");
		LevelManager.coinsL12 = PlayerPrefs.GetInt("SavedCoinsL12");
		
		// Mission_9 keeps its scene state, and these three return only through the unlock checks
		// in Start.
		Mission_10.SetActive(false);
		Mission_11.SetActive(false);
		Mission_12.SetActive(false);
	}
	
	void Start () {
		gameObject.AddComponent<AudioSource>();
		source.clip = sound;
		source.playOnAwake = false;
		
			// Lvl 9
		if(LevelManager.coinsL9 == 0){
			Star1L9.SetActive(false);
			Star2L9.SetActive(false);
			Star3L9.SetActive(false);
		}
		// The checks for each mission use disjoint ranges, so at most one fires. For mission 9, 40
		// coins gives one star and 103 gives three. A count of 0 clears the stars but leaves
		// nivel9_estrellas as it was, and a count above 103 matches no branch.
		if(LevelManager.coinsL9 >=1 && LevelManager.coinsL9 <=50){
			LevelManager.nivel9_estrellas = 1;
			Star1L9.SetActive(true);
			Star2L9.SetActive(false);
			Star3L9.SetActive(false);
		}
		if(LevelManager.coinsL9 >=51 && LevelManager.coinsL9 <=102){
			LevelManager.nivel9_estrellas = 2;
			Star1L9.SetActive(true);
			Star2L9.SetActive(true);
			Star3L9.SetActive(false);
		}
		if(LevelManager.coinsL9 == 103){
			LevelManager.nivel9_estrellas = 3;
			Star1L9.SetActive(true);
			Star2L9.SetActive(true);
			Star3L9.SetActive(true);
			// Only the exact top count unlocks the next mission, so 102 coins still leaves
			// Mission_10 hidden.
			Mission_10.SetActive(true);
		}		
		if(LevelManager.coinsL10 == 0){
			Star1L10.SetActive(false);
			Star2L10.SetActive(false);
			Star3L10.SetActive(false);
		}
		// For mission 10, 1 to 59 coins is one star, 60 to 120 is two, and exactly 121 is three
		// and shows Mission_11.
		if(LevelManager.coinsL10 >=1 && LevelManager.coinsL10 <=59){			
			
			LevelManager.nivel10_estrellas = 1;
			Star1L10.SetActive(true);
			Star2L10.SetActive(false);
			Star3L10.SetActive(false);
		}
		if(LevelManager.coinsL10 >=60 && LevelManager.coinsL10 <=120){			
			LevelManager.nivel10_estrellas = 2;
			Star1L10.SetActive(true);
			Star2L10.SetActive(true);
			Star3L10.SetActive(false);
		}
		if(LevelManager.coinsL10 == 121){			
			LevelManager.nivel10_estrellas = 3;
			Star1L10.SetActive(true);
			Star2L10.SetActive(true);
			Star3L10.SetActive(true);
			Mission_11.SetActive(true);
		}
		// Lvl 11
		if(LevelManager.coinsL11 == 0){
			Star1L11.SetActive(false);
			Star2L11.SetActive(false);
			Star3L11.SetActive(false);
		}
		// Mission 11 splits at 51 and 103, and exactly 104 shows Mission_12.
		if(LevelManager.coinsL11 >=1 && LevelManager.coinsL11 <=51){			
			LevelManager.nivel11_estrellas = 1;
			Star1L11.SetActive(true);
			Star2L11.SetActive(false);
			Star3L11.SetActive(false);
		}
		if (LevelManager.coinsL11 >=52 && LevelManager.coinsL11 <=103){			
			LevelManager.nivel11_estrellas = 2;
			Star1L11.SetActive(true);
			Star2L11.SetActive(true);
			Star3L11.SetActive(false);
		}
		if(LevelManager.coinsL11 == 104){			
			LevelManager.nivel11_estrellas = 3;
			Star1L11.SetActive(true);
			Star2L11.SetActive(true);
			Star3L11.SetActive(true);
			Mission_12.SetActive(true);
		}
		
		//Lvl 12
		if(LevelManager.coinsL12 == 0){
			Star1L12.SetActive(false);
			Star2L12.SetActive(false);
			Star3L12.SetActive(false);
		}
		if(LevelManager.coinsL12 >=1 && LevelManager.coinsL12 <=57){
			LevelManager.nivel12_estrellas = 1;
			Star1L12.SetActive(true);
			Star2L12.SetActive(false);
			Star3L12.SetActive(false);
		}
		if (LevelManager.coinsL12 >=58 && LevelManager.coinsL12 <=118){
			LevelManager.nivel12_estrellas = 2;
			Star1L12.SetActive(true);
			Star2L12.SetActive(true);
			Star3L12.SetActive(false);
		}
		if(LevelManager.coinsL12 == 119){
			LevelManager.nivel12_estrellas = 3;
			Star1L12.SetActive(true);
			Star2L12.SetActive(true);
			Star3L12.SetActive(true);
			// Nothing here hides ButtonGoMenu4, so below 119 coins it keeps whatever state the
			// scene gave it.
			ButtonGoMenu4.SetActive(true);
			
		}		
	}
	
	/// <summary>
	/// Each loader plays the click, then LoadLevel swaps in the named scene, which has to be in the
	/// build's scene list.
	/// </summary>
	public void Mission09 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_09");
	}
	public void Mission10 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_10");
	}
	public void Mission11 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_11");
	}
	public void Mission12 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_12");
	}
	public void GoMenu2 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Menu_2");
	}
	public void GoMenu4 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Menu_4");
	}
	public void Exit () {
		source.PlayOneShot(sound);
		Application.Quit();
	}
}
