/*
 * Opens the room's door and saves progress. `LastOpenedRoomID` is raised to at least 15 but never
 * lowered, so a stored 20 stays 20. `Room015State` is set to 1.
 */
using UnityEngine;

public class Door014Green : MonoBehaviour {

	
	public RoomController controller;
	private GameManager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void OpenThisDoor()
	{
		controller.tutorialAnimator.SetInteger("State",0);
		AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Camera.main.transform.position);
		controller.OpenDoor();
		// When the key has never been saved, the default 1 applies, so the first opening writes
		// 15.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<15)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID",15);
		}
		PlayerPrefs.SetInt("Room015State",1);
		PlayerPrefs.Save();
		this.enabled=false;
	}
	
}
