/*
 * Repairs a fuse when it is used with the active inventory item named `Tape` while the door state
 * is 0. It consumes the tape, hides the particles, shows the `fuse2` sprite and activates the
 * `green` object.
 */
using UnityEngine;

public class Door014Fuse : MonoBehaviour {

	
	public RoomController controller;
	private GameManager gameManager;
	public GameObject particles;
	public GameObject green;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void MakeFuse()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			// The null check covers an empty active cell. The name match is exact and
			// case-sensitive.
			if(activeItem != null && activeItem.name.Equals("Tape"))
			{
				controller.tutorialAnimator.SetInteger("State",8);
				AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				particles.SetActive(false);
				gameObject.GetComponent<tk2dSprite>().SetSprite("fuse2");
				green.SetActive(true);
				this.enabled=false;
			}
		}
	}
}
