/*
 * Two taps blow up the rocks. The first tap, with the item named `DynamiteItem` active, consumes
 * it and shows the placed `dynamite`. A later tap while `dynamite` is active lights it and opens
 * the door one second later. When the door opens, the rocks change to the `rocks2` sprite, the
 * level-switch region moves to a fixed local position, and progress is saved as room 20.
 */
using UnityEngine;

public class Door019Rocks : MonoBehaviour {

	
	public RoomController controller;
	private GameManager gameManager;
	public GameObject dynamite;
	public GameObject swithLevelRegion;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void MakeDynamite()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if(activeItem != null && activeItem.name.Equals("DynamiteItem"))
			{
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				dynamite.SetActive(true);
				this.enabled=false;
			}
			else if(dynamite.activeSelf)
			{
				controller.tutorialAnimator.SetInteger("State",0);
				// Turning off the collider before the one-second delay keeps repeated taps from
				// scheduling the explosion more than once.
				GetComponent<Collider>().enabled = false;
				AudioSource.PlayClipAtPoint (gameManager.sndMatches, Camera.main.transform.position);
				// `Invoke` finds `OpenThisDoor` by its name string, so renaming the method would
				// silently break the explosion.
				Invoke("OpenThisDoor",1f);
			}
		}
	}
	
	private void OpenThisDoor()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndBlow, Camera.main.transform.position);
		dynamite.SetActive(false);
		this.gameObject.GetComponent<tk2dSprite>().SetSprite("rocks2");
		GetComponent<Collider>().enabled = false;
		// This moves the level-switch region to a fixed spot, presumably where the opened passage
		// is.
		swithLevelRegion.transform.localPosition = new Vector3(-0.18f,0.9f,9f);
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<20)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID",20);
		}
		PlayerPrefs.SetInt("Room020State",1);
		PlayerPrefs.Save();
	}
}
