/*
 * On a Player trigger hit, swaps the main camera for a randomly chosen one that tracks the player.
 * Time runs at 0.2 speed from 0.5 s to 1.2 s, and the main camera returns at 2 s.
 */
using UnityEngine;

public class JumpEffectHandler : MonoBehaviour {

	public GameObject[] cameras;
	GameObject mainCarCamera;
	int randomCameraInt;
	bool jumpStarted;
	// Use this for initialization

	void Start () {
		mainCarCamera = GameObject.Find ("Main Camera");
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			jumpStarted = true;
			Debug.Log("hit::"+col.gameObject.name);
			randomCameraInt = Random.Range (0, cameras.Length);	

			cameras [randomCameraInt].SetActive (true);
			mainCarCamera.SetActive (false);
			Invoke ("TimeSlowDown", .5f);
			Invoke ("TimeReset", 1.2f);
			Invoke ("ResetCamPos", 2f);
		}
	}

	void Update(){
		if (jumpStarted) {
			// The player is read from GameManager, so its instance must be registered.
			cameras [randomCameraInt].transform.LookAt (GameManager.staticscript.myPlayer.transform);
		}
	}

	void TimeSlowDown (){
		Time.timeScale = .2f;
	}

	void TimeReset(){
		Time.timeScale = 1f;
	}

	void ResetCamPos(){
		jumpStarted = false;
		cameras [randomCameraInt].SetActive (false);
		for (int i = 0; i < cameras.Length; i++) {
			cameras [i].SetActive (false);
		}
		mainCarCamera.SetActive (true);
	}
}
