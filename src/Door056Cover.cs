/*
 * Works a cover in two phases. The first call opens the cover and switches its collider off. Later
 * calls come once the collider is back on. They accept a cork item only while the light's red
 * channel is 0. With the cork in place, they close the cover and open the door.
 */
using UnityEngine;

public class Door056Cover : MonoBehaviour {

	private bool isOpen;
	public GameObject cork;
	public GameObject light;
	public GameObject switchLevelRegion;
	public RoomController controller;
	private GameManager gameManager;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Cover(){
		if (!isOpen) {
			isOpen = true;
			gameObject.GetComponent<tk2dSprite> ().SetSprite ("open");
			GetComponent<Collider> ().enabled = false;
			AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
		} else {
			if (gameManager.GetDoorState () == 0) {
				PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
				// The red test is met by the nozzle's Delay, which sets the light to a zero-red
				// colour before it re-enables this collider.
				if (item != null && item.name.Equals ("CorkItem") && light.GetComponent<tk2dSprite> ().color.r == 0) {
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
					AudioSource.PlayClipAtPoint (gameManager.sndClick2, Camera.main.transform.position);
					cork.SetActive (true);
				} else if (cork.activeSelf) {
					gameObject.GetComponent<tk2dSprite> ().SetSprite ("close");
					controller.tutorialAnimator.SetInteger ("State", 0);
					AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
					GetComponent<Collider> ().enabled = false;
					OpenThisDoor ();
					this.enabled = false;
				}
			}
		}
	}

	private void OpenThisDoor(){
		switchLevelRegion.transform.localPosition = Vector3.zero;
		controller.OpenDoor();
		// Progress only rises; an absent key reads as 1 and becomes 57.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 57) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 57);
		}
		PlayerPrefs.SetInt ("Room057State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

}
