/*
 * Runs a feeding puzzle in which the player applies the selected inventory item to this object,
 * and the code branches on that item's name. A plate item is consumed, the plate appears, and the
 * knife and jar colliders are switched on. A jar item is consumed, the plate and this object
 * change sprite, and the door opens. Any other selection plays a roar.
 */
using UnityEngine;

public class Door055Dogs : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject plate;
	public GameObject knife;
	public GameObject jar;
	public GameObject switchLevelRegion;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
		

	public void AddedPlate(){
		// An item is accepted only while the door state is 0; any other state ignores the tap.
		if (gameManager.GetDoorState() == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("PlateItem")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.tutorialAnimator.SetInteger ("State", 4);
				plate.SetActive (true);
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				knife.GetComponent<Collider> ().enabled = true;
				jar.GetComponent<Collider> ().enabled = true;
			} else if (item != null && item.name.Equals ("Jar")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.tutorialAnimator.SetInteger ("State", 0);
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				plate.GetComponent<tk2dSprite> ().SetSprite ("plate-with-food");
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("dogs2");
				// Switching this collider off is what stops any further taps here once the dogs
				// are fed.
				GetComponent<Collider> ().enabled = false;
				OpenThisDoor ();
			} else {
				AudioSource.PlayClipAtPoint (gameManager.sndRoar, Camera.main.transform.position);
			}
		}
	}

	private void OpenThisDoor(){
		switchLevelRegion.transform.localPosition = new Vector3(0.08f,0.5f,0f);
		controller.OpenDoor();
		// The stored highest room only rises: a missing key reads as 1 and becomes 56, while a
		// stored 56 or higher is kept.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 56) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 56);
		}
		PlayerPrefs.SetInt ("Room056State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

}
