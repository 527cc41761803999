/*
 * Opens the car door with the Scrap item. The item is consumed and this object is swapped for
 * bottomCarDoor. Half a second later, the room door opens and progress is saved.
 */
using UnityEngine;

public class Door058OpenCarDoor : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject bottomCarDoor;
	public GameObject switchLevelRegion;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenCarDoor(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();

			if (item != null && item.name.Equals ("Scrap")) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndBlow, Camera.main.transform.position);
				gameObject.SetActive (false);
				bottomCarDoor.SetActive (true);
				// The delay lets the swapped car door show before the room door opens.
				Invoke( "OpenThisDoor", 0.5f);
			}
		}
	}

	private void OpenThisDoor(){
		switchLevelRegion.transform.localPosition = new Vector3 (0.47f, 0.7f, -2);
		controller.OpenDoor();
		// Progress only rises; an absent key reads as 1 and becomes 59, while 59 or higher is
		// kept.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 59) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 59);
		}
		PlayerPrefs.SetInt ("Room059State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

}
