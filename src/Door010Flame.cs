/*
 * When the "Torch" item is used on the flame at door state 0, the torch is converted in place into
 * a lit one. It gets the "torch_fire" sprite, scale 0.6 and stateOnSelect 5, and is deselected.
 * Renaming it "TorchFire" makes it stop matching here and match the check in Door010Tiger.
 */
using UnityEngine;

public class Door010Flame : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchFlame(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("Torch")) {
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
					item.GetComponent<PickedItem> ().stateOnSelect = 5;
					controller.tutorialAnimator.SetInteger ("State", 2);
					item.GetComponent<PickedItem> ().Deselect ();
					item.GetComponent<tk2dSprite> ().SetSprite ("torch_fire");
					item.transform.localScale = new Vector2 (0.6f, 0.6f);
					item.name = "TorchFire";
				}
			}
		}
	}
}
