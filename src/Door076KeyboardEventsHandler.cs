/*
 * Listens for the keyboard's valid-value event while enabled. On that event it hides the display,
 * opens the door, toggles the keyboard and raises saved progress to room 77 with its state flag.
 */
using UnityEngine;
using tk2dUI;

public class Door076KeyboardEventsHandler : MonoBehaviour 
{
	public KeyboardController keyboardController;

	GameManager gameManager;

	public GameObject disp;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	void OnEnable()
	{
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered 	+= ValidValueEntered;
		}
	}
	
	void OnDisable()
	{
		if (keyboardController) 
		{
			keyboardController.OnValidValueEntered 	-= ValidValueEntered;
		}
	}
	
	public void ValidValueEntered()
	{
		disp.SetActive (false);
		// A RoomController must sit on this same GameObject.
		this.gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard ();

		// Progress is only raised, never lowered, and is written to disk by Save.
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 77) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 77);
		}			
		
		PlayerPrefs.SetInt ("Room077State", 1);
		
		PlayerPrefs.Save ();
		
	}

}
