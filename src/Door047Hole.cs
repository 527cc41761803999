/*
 * Using the hammer item on the hole consumes it, fades the hole in, then opens the door and moves
 * the level switch region.
 */
using UnityEngine;

public class Door047Hole : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;

	public GameObject switchLevelRegion;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HitHole()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.name.Equals("HummerItem"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);

				// The door opens only after the 0.5-second fade ends.
				LeanTween.alpha(gameObject, 1f, 0.5f).setOnComplete(()=>{
					OpenThisDoor();
					switchLevelRegion.transform.localPosition = new Vector3(-1.8f, 0f, 0);
				});
				// The collider goes off right away, so that a second tap cannot consume another
				// item.
				GetComponent<Collider>().enabled = false;
			}
		}
	}

	void OpenThisDoor()
	{
		controller.OpenDoor();
		// LastOpenedRoomID is only raised to 48, never lowered.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 48)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 48);
		}
		PlayerPrefs.SetInt("Room048State", 1);
		PlayerPrefs.Save();

		enabled = false;
	}
}
