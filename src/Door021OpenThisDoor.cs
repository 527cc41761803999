/*
 * Opens the door when the door state is 0 and the item named Scrap is used on it: the item is
 * removed from its cell, the door opens, and room 22 is marked open in PlayerPrefs.
 */
using UnityEngine;
using DG.Tweening;

public class Door021OpenThisDoor : MonoBehaviour
{
	public RoomController controller;
	GameManager gameManager;
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenThisDoor ()
	{
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if(item != null){
				if (item.name.Equals ("Scrap")) {
					controller.tutorialAnimator.SetInteger("State", 0);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);
					controller.OpenDoor ();
					// The saved highest room only ever rises.
					if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 22)
						PlayerPrefs.SetInt ("LastOpenedRoomID", 22);
					PlayerPrefs.SetInt ("Room022State", 1);
					PlayerPrefs.Save ();
					enabled = false;
				}
			}
		}
	}
}
