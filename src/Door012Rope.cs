/*
 * Using "Knife" on the rope at door state 0 consumes the knife and fades the rope out over 0.5 s.
 * The rope's collider is then turned off and the cargo drops to local y -1.15. When it lands, a
 * tick plays and the door opens, saving room 13. The cargo then moves back to z 11 while shrinking
 * to 0.7 and sinking to y -3.
 */
using UnityEngine;

public class Door012Rope : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;
	public GameObject cargo;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Cut(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("Knife")) {
					controller.tutorialAnimator.SetInteger ("State", 0);
					AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);
					LeanTween.alpha (gameObject, 0, 0.5f).setOnComplete (() => {
						GetComponent<Collider>().enabled = false;
						// The drop starts only after the fade ends, so the rope is fully invisible
						// before the cargo moves.
						LeanTween.moveLocalY (cargo, -1.15f, 1f).setOnComplete (() => {
							AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
							OpenThisDoor();
							//вернуть и отодвинуть
							cargo.transform.localPosition = new Vector3(cargo.transform.localPosition.x, cargo.transform.localPosition.y, 11);
							LeanTween.scale(cargo, new Vector2(0.7f,0.7f), 1);
							LeanTween.moveLocalY(cargo, -3, 1);
						});
					});
				}
					
			}
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 13) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 13);
		}
		PlayerPrefs.SetInt ("Room013State", 1);
		PlayerPrefs.Save ();
	}
}
