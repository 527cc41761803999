/*
 * When the "Wood" item is used on the rag at door state 0, the same object is converted into a
 * torch. It gets the "torch" sprite and stateOnSelect 4, is deselected and renamed "Torch". That
 * name is the one Door010Flame accepts.
 */
using UnityEngine;

public class Door010Rag : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchRag(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("Wood")) {
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
					item.GetComponent<PickedItem> ().stateOnSelect = 4;
					controller.tutorialAnimator.SetInteger ("State", 2);
					item.GetComponent<PickedItem> ().Deselect ();
					item.GetComponent<tk2dSprite> ().SetSprite ("torch");
					item.name = "Torch";
				}
			}
		}
	}
}
