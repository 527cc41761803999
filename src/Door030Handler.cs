/*
 * Mounts the handler on the door. This happens only when the door state is 0 and the active
 * inventory item is named HandlerItem. The item is then taken out of its cell, the handler's
 * renderer is shown, Door030MoveHandler is switched on and this component disables itself.
 */
using UnityEngine;

public class Door030Handler : MonoBehaviour {

	public RoomController controller;

	private GameManager gameManager;

	void Start () 
	{	
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void AddedHandler()
	{
		if(gameManager.GetDoorState()==0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item!=null&&item.name.Equals ("HandlerItem"))
			{
				controller.tutorialAnimator.SetInteger("State",6);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				gameObject.GetComponent<Renderer>().enabled=true;
				gameObject.GetComponent<Door030MoveHandler>().enabled=true;
				this.enabled=false;

			}
		}

	}
}
