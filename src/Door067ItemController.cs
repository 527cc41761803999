/*
 * Tracks the five items that must go into the bag. Each CheckItem call walks item[0] to item[4] in
 * order and sets the tutorial to the step of the first item that is still active. The door opens
 * once all five items are inactive.
 */
using UnityEngine;

public class Door067ItemController : MonoBehaviour {
	public GameObject[] item;

	GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelRegion;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void CheckItem()
	{
		// For example, with items 0 and 1 hidden and item 2 still active the state ends at 5,
		// while an active item 0 gives 3.
		if(!item[0].activeSelf)
		{
			controller.tutorialAnimator.SetInteger("State", 4);
			if(!item[1].activeSelf)
			{
				controller.tutorialAnimator.SetInteger("State", 5);
				if(!item[2].activeSelf)
				{
					controller.tutorialAnimator.SetInteger("State", 6);
					if(!item[3].activeSelf)
					{
						controller.tutorialAnimator.SetInteger("State", 7);
						if(!item[4].activeSelf)
						{
							controller.tutorialAnimator.SetInteger("State", 0);
							OpenThisDoor();
						}
					}
				}
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger("State", 3);
		}
	}

	void OpenThisDoor()
	{
		switchLevelRegion.transform.localPosition = new Vector3(-0.1f, -0.3f, 0);
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 68)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 68);
		}
		PlayerPrefs.SetInt("Room068State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
