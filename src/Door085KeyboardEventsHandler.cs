/*
 * When the keyboard reports a valid entry, opens the door through the RoomController on this same
 * GameObject and toggles the keyboard. It also raises the last opened room id to at least 86, sets
 * Room086State to 1 and saves both. The handler is attached only while enabled and only if
 * keyboardController is set.
 */
using UnityEngine;

public class Door085KeyboardEventsHandler : MonoBehaviour {



public	KeyboardController keyboardController;
	private GameManager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void OnEnable()
	{
		if (keyboardController)
		{
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	void OnDisable()
	{
		if (keyboardController)
		{
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}
	
	public void ValidValueEntered()
	{
		
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
		
	
	 	if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 86)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID",86);
		}
		
		 PlayerPrefs.SetInt("Room086State",1);
		 PlayerPrefs.Save();
	}
}
