/*
 * Lets the jar be opened with a knife. Pressing down with the knife selected switches the jar's
 * PickedItem on. OpenJar then consumes the knife, shows the open sprite and passes the jar into
 * the PickedItem click flow.
 */
using UnityEngine;

public class Door055Jar : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenJar(){
		if (gameManager.GetDoorState() == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("Knife")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("jar_open");
				AudioSource.PlayClipAtPoint (gameManager.sndBeep, Camera.main.transform.position);
				// The opened jar is then taken through its own PickedItem.
				gameObject.GetComponent<PickedItem> ().Click ();
				this.enabled = false;
			}
		}
	}

	public void OnDown(){
		PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("Knife")) {
				gameObject.GetComponent<PickedItem> ().enabled = true;			
			}
	}
}
