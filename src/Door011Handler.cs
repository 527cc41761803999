/*
 * Each tap at door state 0 takes one of three paths, depending on the active item. "HandlerItem"
 * is consumed and makes the handler visible. "Scrap" is consumed and opens the door, saving room
 * 12. Any other item, or no item, turns a visible, unturned handler -90 degrees and then enables
 * the scrap's collider. The intended order is attach the handler, turn it, take the scrap, then
 * use it here.
 */
using UnityEngine;

public class Door011Handler : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;
	public GameObject scrap;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchHandler(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("HandlerItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);
				gameObject.GetComponent<Renderer> ().enabled = true;
			} else if (item != null && item.name.Equals ("Scrap")) {
				AudioSource.PlayClipAtPoint (gameManager.sndBlow, Camera.main.transform.position);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);
				controller.tutorialAnimator.SetInteger ("State", 0);
				OpenThisDoor ();
			} else {
				if (gameObject.GetComponent<Renderer> ().enabled) {
					// localRotation is a quaternion, so its z is 0 only when unturned; after the
					// -90 degree turn it is about -0.707, so the turn cannot repeat.
					if (gameObject.transform.localRotation.z == 0) {
						controller.tutorialAnimator.SetInteger ("State", 0);
						LeanTween.rotateZ (gameObject, -90, 0.5f).setOnComplete (() => {
							controller.tutorialAnimator.SetInteger ("State", 5);
							AudioSource.PlayClipAtPoint (gameManager.sndDz, Camera.main.transform.position);
							scrap.GetComponent<Collider> ().enabled = true;
						});
					}
				}
			}
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 12) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 12);
		}
		PlayerPrefs.SetInt ("Room012State", 1);
		PlayerPrefs.Save ();
	}
}
