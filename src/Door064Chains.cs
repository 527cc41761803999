/*
 * Removes the chains when the player applies the Tools item, then opens the door and saves
 * progress. RemoveChaines consumes the item and fades the chains out over 0.5 seconds, and
 * OpenThisDoor runs from the fade's completion callback.
 */
using UnityEngine;

public class Door064Chains : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelRegion;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void RemoveChaines()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.name.Equals("Tools"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.tutorialAnimator.SetInteger("State", 0);
				LeanTween.alpha(this.gameObject, 0f, 0.5f).setOnComplete(()=>
				{
					OpenThisDoor();
				});
				// The collider and script are disabled at once, before the fade finishes, so
				// further taps during the fade do nothing.
				GetComponent<Collider>().enabled = false;
				this.enabled = false;
			}
			else if(item != null)
			{
				AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
			}
		}
	}

	void OpenThisDoor()
	{
		switchLevelRegion.transform.localPosition = new Vector3(0.85f, 0.72f,0);
		controller.OpenDoor();
		// Raises the furthest-room record but never lowers it: a saved 70 stays 70, while the
		// default 1 becomes 65.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 65)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 65);
		}
		PlayerPrefs.SetInt("Room065State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}

}
