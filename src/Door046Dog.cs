/*
 * Covers the dog with the cloth item, swaps in the covered dog, opens the door and moves the level
 * switch region. Any other tap makes the dog roar.
 */
using UnityEngine;

public class Door046Dog : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;

	public GameObject clothDog;
	public GameObject switchLevelRegion;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	 public void HideDog()
	 {
	 	if(gameManager.GetDoorState() == 0)
	 	{
	 		PickedItem item = gameManager.GetInventoryController().GetActiveItem();

	 		if(item != null && item.name.Equals("ClothItem"))
	 		{
	 			controller.tutorialAnimator.SetInteger("State", 0);
	 			// The cloth is taken out of the active inventory cell before the dog is swapped.
	 			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
	 			gameObject.SetActive(false);
	 			clothDog.SetActive(true);
	 			OpenThisDoor();
	 			switchLevelRegion.transform.localPosition = new Vector3(0.65f, 0, 0);
	 		}
	 		else
	 		{
	 			// This runs with no item or the wrong item selected, but only while the door state
	 			// is 0.
	 			AudioSource.PlayClipAtPoint(gameManager.sndRoar, Camera.main.transform.position);
	 		}
	 	}
	 }

	 void OpenThisDoor()
	{
		controller.OpenDoor();
		// LastOpenedRoomID is only ever raised to 47, never lowered; Room047State is set to 1.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 47)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 47);
		}
		PlayerPrefs.SetInt("Room047State", 1);
		PlayerPrefs.Save();

		enabled = false;
	}

}
