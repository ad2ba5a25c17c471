using UnityEngine;

/// <summary>
/// Eases the camera toward the hero on each axis and can clamp it inside a box.
/// </summary>
public class CameraFollow : MonoBehaviour {

	/// <summary>
	/// Holds the current SmoothDamp speed per axis between calls; SmoothDamp needs it to persist.
	/// </summary>
	Vector2 velocity;
	public float smoothTimeY;
	public float smoothTimeX;
	public GameObject player;
	public bool bounds;
	public Vector3 minCameraPos;
	public Vector3 maxCameraPos;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
	}

	/// <summary>
	/// Runs on the physics step, so the easing follows the fixed timestep rather than the frame
	/// rate.
	/// </summary>
	void FixedUpdate () {

		float posX = Mathf.SmoothDamp (transform.position.x, player.transform.position.x, ref velocity.x, smoothTimeX);
		float posY = Mathf.SmoothDamp (transform.position.y, player.transform.position.y, ref velocity.y, smoothTimeY);
		// Z is kept, so the camera keeps its depth in front of the scene.
		transform.position = new Vector3 (posX, posY, transform.position.z);

		// The clamp runs after smoothing, so the box wins over the follow. Each min should be at
		// or below its max.
		if (bounds) {
			//Seteamos un limite para que la camara no se salga de los limites del nivel
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, minCameraPos.x, maxCameraPos.x), 
				Mathf.Clamp(transform.position.y, minCameraPos.y, maxCameraPos.y), 
				Mathf.Clamp(transform.position.z, minCameraPos.z, maxCameraPos.z));
		}


	}
}
