/*
 * Opens the box when the active inventory item is named `Stone` and the door state is 0. It
 * consumes the stone, plays a tick, enlarges the sprite to 1.2, switches to sprite `3` and
 * activates `rocket`.
 */
using UnityEngine;

public class Door020OpenBox : MonoBehaviour {

	public RoomController controller;
	private GameManager gameManager;
	public GameObject rocket;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void OpenBox()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			// The null check covers an empty active cell. The name match is exact and
			// case-sensitive.
			if(activeItem != null && activeItem.name.Equals("Stone"))
			{
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				gameObject.GetComponent<tk2dSprite>().scale = new Vector2(1.2f,1.2f);
				gameObject.GetComponent<tk2dSprite>().SetSprite("3");
				rocket.SetActive(true);
				this.enabled=false;
			}
		}
	}
}
