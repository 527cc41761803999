/*
 * Using "TorchFire" on the tiger consumes the item and shows a separate torch object. From then
 * on, Update compares the torch and tiger positions each frame. While the torch is closer than 1
 * unit, the heads swap and a roar plays once per approach. After three approaches the tiger and
 * heads fade out and the door opens, saving room 11.
 */
using UnityEngine;

public class Door010Tiger : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;
	public GameObject torch;
	public GameObject head1;
	public GameObject head2;
	/// <summary>
	/// Counts approaches; it is public, so a value set in the inspector shortens the count.
	/// </summary>
	public int i;
	bool isUsed;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Tiger(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("TorchFire")) {
					torch.SetActive (true);
					AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);
					controller.tutorialAnimator.SetInteger ("State", 6);
				}
			}
		}
	}

	void Update(){
		// Local positions are compared directly, so the 1-unit distance holds in the parent space,
		// not necessarily in world units.
		if (Vector2.Distance (torch.transform.localPosition, transform.localPosition) < 1) {
			if (!isUsed) {
				isUsed = true;
				AudioSource.PlayClipAtPoint (gameManager.sndRoar, Camera.main.transform.position);
				i++;
			}
			head1.SetActive (false);
			head2.SetActive (true);
		} else {
			head1.SetActive (true);
			head2.SetActive (false);
			// Resetting isUsed only when the torch moves away means a held torch counts once, not
			// every frame.
			isUsed = false;
		}
		if (i >= 3) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			torch.SetActive (false);
			LeanTween.alpha (gameObject, 0, 0.5f).setOnComplete (() => {
				gameObject.SetActive(false);
				OpenThisDoor ();
			});
			LeanTween.alpha (head1, 0, 0.5f);
			LeanTween.alpha (head2, 0, 0.5f);
			// Stops Update, so the fade and door opening start only once after i reaches 3.
			enabled = false;
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 11) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 11);
		}
		PlayerPrefs.SetInt ("Room011State", 1);
		PlayerPrefs.Save ();
	}
}
