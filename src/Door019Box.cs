/*
 * Breaks the box when the active inventory item is named `Axe` and the door state is 0. It
 * consumes the axe and fades the box out over half a second. When the fade finishes, it sets
 * tutorial state 4, turns on the rocks' collider and deactivates the box.
 */
using UnityEngine;

public class Door019Box : MonoBehaviour 
{
	public RoomController controller;
	private GameManager gameManager;
	public GameObject rocks;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void CrashBox()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if(activeItem != null && activeItem.name.Equals("Axe"))
			{
				controller.tutorialAnimator.SetInteger("State",0);
				
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(this.gameObject,0f,0.5f).setOnComplete(()=>{
					controller.tutorialAnimator.SetInteger("State",4);
					// The rocks become clickable only after the box has finished fading.
					rocks.GetComponent<Collider>().enabled=true;
					this.gameObject.SetActive(false);
				});
				this.enabled=false;
			}
		}
	}
}
