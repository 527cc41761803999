/*
 * Using the Rope item here takes it out of its cell, shows stickFullItem, hides this object and
 * disables this component. This only works while the door state is 0.
 */
using UnityEngine;

public class Door032Rope : MonoBehaviour 
{
	public RoomController controller;

	private GameManager gameManager;

	public GameObject stickFullItem;

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void AddedRope()
	{
		if(gameManager.GetDoorState()==0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();	
			if(item!=null&&item.name.Equals ("Rope"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				stickFullItem.SetActive(true);
				gameObject.SetActive(false);
				controller.tutorialAnimator.SetInteger("State",6);
				this.enabled=false;

			}
		}

	}
}
