/*
 * Waits for the keyboard's valid-entry event, then opens the door, hides the keyboard and saves
 * room 60 progress.
 */
using UnityEngine;

public class Door059KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void OnEnable()
	{
		if (keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;

		}
	}

	private void OnDisable()
	{
		if (keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}


	public void ValidValueEntered(){
		// The RoomController is read from this GameObject, so both components must sit on the same
		// object.
		gameObject.GetComponent<RoomController>().OpenDoor();
		keyboardController.ToggleKeyboard();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 60) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 60);
		}
		PlayerPrefs.SetInt ("Room060State", 1);
		PlayerPrefs.Save();
	}
}
