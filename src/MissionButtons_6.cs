/*
 * Runs the mission-select screen for missions 21 to 24. Awake copies their saved coin counts into
 * LevelManager and hides missions 22 to 24. Start converts each count into up to three star
 * objects and a star total, and a perfect score reveals the following mission. Mission 24 unlocks
 * nothing, and only a button back to Menu_5 exists here. The public methods play the click and
 * then load a scene or quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Unity keeps a Button on this GameObject whenever this component is present.
/// </summary>
[RequireComponent(typeof(Button))]

public class MissionButtons_6 : MonoBehaviour
{
	
	public GameObject Mission_21;
	public GameObject Mission_22;
	public GameObject Mission_23;
	public GameObject Mission_24;
	public GameObject ButtonGoMenu5;
	
	public GameObject Star1L21;
	public GameObject Star2L21;
	public GameObject Star3L21;
	
	public GameObject Star1L22;
	public GameObject Star2L22;
	public GameObject Star3L22;
	
	public GameObject Star1L23;
	public GameObject Star2L23;
	public GameObject Star3L23;
	
	public GameObject Star1L24;
	public GameObject Star2L24;
	public GameObject Star3L24;
	
	/// <summary>
	/// Start adds the AudioSource that this lookup returns on every access, so the handlers rely on
	/// Start having run.
	/// </summary>
	AudioSource source {get{return GetComponent<AudioSource>();}}
	public AudioClip sound;
	
	/// <summary>
	/// GetInt yields 0 for keys never saved, and Start treats 0 as no stars.
	/// </summary>
	void Awake () {
		LevelManager.coinsL21 = PlayerPrefs.GetInt("SavedCoinsL21");
		LevelManager.coinsL22 = PlayerPrefs.GetInt("SavedCoinsL22");
		LevelManager.coinsL23 = PlayerPrefs.GetInt("SavedCoinsL23");
		LevelManager.coinsL24 = PlayerPrefs.GetInt("SavedCoinsL24");
		
		// Mission_21 is not hidden, so it is reachable from this screen with no unlock.
		Mission_22.SetActive(false);
		Mission_23.SetActive(false);
		Mission_24.SetActive(false);
	}
	
	void Start () {
		gameObject.AddComponent<AudioSource>();
		source.clip = sound;
		source.playOnAwake = false;
		
			// Lvl 21
		if(LevelManager.coinsL21 == 0){
			Star1L21.SetActive(false);
			Star2L21.SetActive(false);
			Star3L21.SetActive(false);
		}
		// For mission 21, 1 to 68 coins is one star, 69 to 138 is two, and exactly 139 is three
		// and shows Mission_22.
		if(LevelManager.coinsL21 >=1 && LevelManager.coinsL21 <=68){
			LevelManager.nivel21_estrellas = 1;
			Star1L21.SetActive(true);
			Star2L21.SetActive(false);
			Star3L21.SetActive(false);
		}
		if(LevelManager.coinsL21 >=69 && LevelManager.coinsL21 <=138){
			LevelManager.nivel21_estrellas = 2;
			Star1L21.SetActive(true);
			Star2L21.SetActive(true);
			Star3L21.SetActive(false);
		}
		if(LevelManager.coinsL21 == 139){
			LevelManager.nivel21_estrellas = 3;
			Star1L21.SetActive(true);
			Star2L21.SetActive(true);
			Star3L21.SetActive(true);
			Mission_22.SetActive(true);
		}		
		//Lvl 22
		if(LevelManager.coinsL22 == 0){
			Star1L22.SetActive(false);
			Star2L22.SetActive(false);
			Star3L22.SetActive(false);
		}
		// For mission 22, 70 coins falls in the 63 to 127 band and sets nivel22_estrellas to 2,
		// while exactly 128 unlocks Mission_23.
		if(LevelManager.coinsL22 >=1 && LevelManager.coinsL22 <=62){			
			LevelManager.nivel22_estrellas = 1;
			Star1L22.SetActive(true);
			Star2L22.SetActive(false);
			Star3L22.SetActive(false);
		}
		if(LevelManager.coinsL22 >=63 && LevelManager.coinsL22 <=127){			
			LevelManager.nivel22_estrellas = 2;
			Star1L22.SetActive(true);
			Star2L22.SetActive(true);
			Star3L22.SetActive(false);
		}
		if(LevelManager.coinsL22 == 128){			
			LevelManager.nivel22_estrellas = 3;
			Star1L22.SetActive(true);
			Star2L22.SetActive(true);
			Star3L22.SetActive(true);
			Mission_23.SetActive(true);
		}
		// Lvl 23
		if(LevelManager.coinsL23 == 0){
			Star1L23.SetActive(false);
			Star2L23.SetActive(false);
			Star3L23.SetActive(false);
		}
		// For mission 23 the bands are 1 to 90, 91 to 182 and exactly 183.
		if(LevelManager.coinsL23 >=1 && LevelManager.coinsL23 <=90){			
			LevelManager.nivel23_estrellas = 1;
			Star1L23.SetActive(true);
			Star2L23.SetActive(false);
			Star3L23.SetActive(false);
		}
		if (LevelManager.coinsL23 >=91 && LevelManager.coinsL23 <=182){			
			LevelManager.nivel23_estrellas = 2;
			Star1L23.SetActive(true);
			Star2L23.SetActive(true);
			Star3L23.SetActive(false);
		}
		if(LevelManager.coinsL23 == 183){			
			LevelManager.nivel23_estrellas = 3;
			Star1L23.SetActive(true);
			Star2L23.SetActive(true);
			Star3L23.SetActive(true);
			Mission_24.SetActive(true);
		}
		
		//Lvl 24
		if(LevelManager.coinsL24 == 0){
			// Clearing the stars at 0 leaves nivel24_estrellas as it was.
			Star1L24.SetActive(false);
			Star2L24.SetActive(false);
			Star3L24.SetActive(false);
		}
		if(LevelManager.coinsL24 >=1 && LevelManager.coinsL24 <=99){
			LevelManager.nivel24_estrellas = 1;
			Star1L24.SetActive(true);
			Star2L24.SetActive(false);
			Star3L24.SetActive(false);
		}
		if (LevelManager.coinsL24 >=100 && LevelManager.coinsL24 <=199){
			LevelManager.nivel24_estrellas = 2;
			Star1L24.SetActive(true);
			Star2L24.SetActive(true);
			Star3L24.SetActive(false);
		}
		// Exactly 200 gives mission 24 its three stars but shows no further mission or button.
		if(LevelManager.coinsL24 == 200){
			LevelManager.nivel24_estrellas = 3;
			Star1L24.SetActive(true);
			Star2L24.SetActive(true);
			Star3L24.SetActive(true);
		}		
	}
	
	/// <summary>
	/// Each loader plays the click and then loads the named scene.
	/// </summary>
	public void Mission21 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_21");
	}
	public void Mission22 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_22");
	}
	public void Mission23 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_23");
	}
	public void Mission24 () {
		source.PlayOneShot(sound);
		Application.LoadLevel("Level_24");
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
