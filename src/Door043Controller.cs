/*
 * Opens the door once all logs are inactive: CheckLogs returns while any log is active, else half
 * a second later opens the door and records room 44 as reached.
 */
using UnityEngine;

public class Door043Controller : MonoBehaviour {
	public GameObject[] logs;
	//подсказка, пока держим палку
	public int i;
	private RoomController controller;

	void Start () {
		// RoomController must sit on this same object.
		controller = GetComponent<RoomController>();
	}

	public void CheckLogs(){
		i++;
		foreach (GameObject log in logs) {
			if (log.activeSelf) {
				return;
			}
		}
		controller.tutorialAnimator.SetInteger ("State", 0);
		Invoke ("OpenThisDoor", 0.5f);
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 44) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 44);
		}
		PlayerPrefs.SetInt ("Room044State", 1);
		PlayerPrefs.Save ();
	}
}
