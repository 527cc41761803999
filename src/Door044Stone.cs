/*
 * Breaks a stone with the axe, and opens the room's door once both this stone and the tree are
 * inactive. HitStone and the slide-tree script both call Check, so whichever finishes second opens
 * the door.
 */
using UnityEngine;

public class Door044Stone : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;

	public GameObject car;
	public GameObject tree;
	public GameObject switchLevelRegion;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HitStone()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.name.Equals("Axe"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);

				// Check runs only after the fade deactivates the stone, so that its own activeSelf
				// test passes.
				LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete((()=>{gameObject.SetActive(false);	Check();}));
			}

		}
	}

	public void Check()
	{
		// Both the tree and this stone must be inactive; if either is still active, nothing
		// happens.
		if(!tree.activeSelf && !gameObject.activeSelf)
		{
			LeanTween.moveLocal(car, new Vector3(-1.8f, -1.8f, 0), 1f);

			gameManager.GetInventoryController().CleanUp();

			OpenThisDoor();

			switchLevelRegion.transform.localPosition = new Vector3(0.6f, 0.8f, 0);
		}
	}

	void OpenThisDoor()
	{
		controller.OpenDoor();
		// LastOpenedRoomID (default 1) is only ever raised to 45, never lowered.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 45)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 45);
		}
		PlayerPrefs.SetInt("Room045State", 1);
		PlayerPrefs.Save();

		enabled = false;
	}

}
