/*
 * Checks in order whether items 0, 1 and 2 are deactivated, setting the tutorial state for the
 * next step as each one is found gone. When all three are gone it destroys the machete and opens
 * the door 0.5 s later, saving room 10.
 */
using UnityEngine;

public class Door009Controller : MonoBehaviour {
	public GameObject[] items;
	public GameObject machete;
	public RoomController controller;
	private GameManager gameManager;

	public void CheckItems(){
		if (!items [0].activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 5);
			if (!items [1].activeSelf) {
				controller.tutorialAnimator.SetInteger ("State", 6);
				if (!items [2].activeSelf) {
					controller.tutorialAnimator.SetInteger ("State", 0);
					//откроем дверь
					machete.GetComponent<PickedItem>().DestroyItem();
					// Invoke finds the method by name, so this string must match OpenThisDoor.
					Invoke ("OpenThisDoor", 0.5f);
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger ("State", 4);
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 10) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 10);
		}
		PlayerPrefs.SetInt ("Room010State", 1);
		PlayerPrefs.Save ();
	}
}
