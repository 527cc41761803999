/*
 * Fires the item named Rocket at the bars: when the door state is 0 and Rocket is the active item,
 * the item is removed from its cell, a flash fades in and out while the bars fade, and then the
 * bars hide and the door opens.
 */
using UnityEngine;
using DG.Tweening;

public class Door020ShotBars : MonoBehaviour
{
    public RoomController controller;
	GameManager gameManager;
	public GameObject flash;
	public GameObject swithLevelRegion;
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ShotForBars ()
	{
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if(item != null){
				if (item.name.Equals ("Rocket")) {
					controller.tutorialAnimator.SetInteger("State", 0);
					AudioSource.PlayClipAtPoint (gameManager.sndGun, Camera.main.transform.position);

					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);

					LeanTween.alpha (flash, 1f, 0.3f).setOnComplete (() => {
						LeanTween.alpha (this.gameObject, 0f, 0.5f);
						LeanTween.alpha (flash, 0f, 1f).setOnComplete (() => {
							gameObject.SetActive(false);
							OpenThisDoor ();
						});
					});
					enabled = false;
				}
			}
		}
	}

	void OpenThisDoor ()
	{
		// Moves the level-switch region into place before the door opens.
		swithLevelRegion.transform.localPosition = new Vector3 (0, -0.5f, 9f);
		controller.OpenDoor ();
		// Only raises the saved highest room ID, so opening an earlier door never lowers it; the
		// default is 1 when nothing is saved.
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 21)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 21);
		PlayerPrefs.SetInt ("Room021State", 1);
		PlayerPrefs.Save ();
	}
}
