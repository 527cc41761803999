/*
 * When the active inventory item is named "Disk" and the door state is 0, the disk is removed from
 * its cell, a beep plays, the collider goes off and the green object is shown. The teleport then
 * fades in over 0.5 s, and the door opens when that fade ends. Room 9 is then recorded in
 * PlayerPrefs.
 */
using UnityEngine;

public class Door008Disk : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;
	public GameObject teleport;
	public GameObject green;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Disk(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("Disk")) {
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
					AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Camera.main.transform.position);
					GetComponent<Collider>().enabled = false;
					controller.tutorialAnimator.SetInteger ("State", 0);
					green.SetActive(true);
					LeanTween.alpha (teleport, 1, 0.5f).setOnComplete(() =>{
						OpenThisDoor();
					});
					enabled = false;
				}
			}
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 9) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 9);
		}
		PlayerPrefs.SetInt ("Room009State", 1);
		PlayerPrefs.Save ();
	}
}
