/*
 * Two-step lever. Using the item named Lever shows the lever's renderer and removes the item.
 * Touching the lever later with any other item or none, once the renderer is visible, flips the
 * sprite, opens the door, saves room 23 as open and disables the collider.
 */
using UnityEngine;
using DG.Tweening;

public class Door022Lever : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchLever()
	{
		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals ("Lever")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				gameObject.GetComponent<Renderer> ().enabled = true;
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
			}else{
				// A visible renderer marks the lever as already installed.
				if(gameObject.GetComponent<Renderer> ().enabled == true){
					AudioSource.PlayClipAtPoint (gameManager.sndTouch2, Camera.main.transform.position);
					gameObject.GetComponent<tk2dSprite> ().SetSprite ("on");
					OpenThisDoor ();
					GetComponent<Collider> ().enabled = false;
				}
			}
		}
	}

	void OpenThisDoor ()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		controller.OpenDoor ();
		// Saved progress only ever increases.
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 23)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 23);
		PlayerPrefs.SetInt ("Room023State", 1);
		PlayerPrefs.Save ();
		enabled = true;
	}
}
