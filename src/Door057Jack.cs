/*
 * Runs the car jack. A jack item makes the jack visible. The next press lifts the car to 355
 * degrees and enables the key item. A later press lowers the car, fades the jack and opens the
 * door. The wheel script reads isLift and re-enables this collider between the two presses.
 */
using UnityEngine;

public class Door057Jack : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject carWrapper;
	public GameObject keyItem;
	public GameObject switchLevelRegion;
	public bool isLift;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void PressJack(){
		if (gameManager.GetDoorState() == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("JackItem")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
				gameObject.GetComponent<Renderer> ().enabled = true;

			} else if(gameObject.GetComponent<Renderer> ().enabled) {
				if (!isLift) {
					isLift = true;
					LiftCar ();
				} else {
					DownCar ();
				}
			}
		}
	}

	private void LiftCar(){
		controller.tutorialAnimator.SetInteger ("State", 0);
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Camera.main.transform.position);
		// Tutorial state 4 is set only after the 0.2-second lift finishes.
		LeanTween.rotateZ (carWrapper, 355f, 0.2f).setOnComplete ( () => {
			controller.tutorialAnimator.SetInteger ("State", 4);
		});
		keyItem.GetComponent<Collider> ().enabled = true;
		GetComponent<Collider> ().enabled = false;
	}

	private void DownCar(){
		controller.tutorialAnimator.SetInteger ("State", 0);
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Camera.main.transform.position);
		LeanTween.rotateZ (carWrapper, 0f, 0.2f).setOnComplete ( () => {
			// The tweens are chained so that the door opens only after the car is back at 0
			// degrees and the jack has faded.
			LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete ( () => {
				OpenThisDoor();
			});
		});

		GetComponent<Collider> ().enabled = false;
		// Disabling here happens at once, before the tween callbacks run.
		this.enabled = false;
	}

	private void OpenThisDoor(){
		switchLevelRegion.transform.localPosition = new Vector3(0,0,-5);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 58) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 58);
		}
		PlayerPrefs.SetInt ("Room058State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

}
