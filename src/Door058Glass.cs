/*
 * Breaks the glass when the Bug item is used in door state 0. The item is consumed, the broken
 * sprite and two sounds play, and the collider and script are disabled so this happens only once.
 */
using UnityEngine;

public class Door058Glass : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CrashGlass(){
		
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();

			if (item != null && item.name.Equals ("Bug")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("broken_glass");
				controller.tutorialAnimator.SetInteger ("State", 4);
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
				AudioSource.PlayClipAtPoint (gameManager.sndGlass, Camera.main.transform.position);
				GetComponent<Collider> ().enabled = false;
				this.enabled = false;
			}
		}
	}
}
