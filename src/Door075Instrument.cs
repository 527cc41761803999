/*
 * An instrument slot that, while the door state is 0, accepts only the active item whose name
 * matches this object's name. It consumes the item, shows itself, turns off its collider, asks the
 * controller to re-check, and disables itself.
 */
using UnityEngine;

public class Door075Instrument : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;
	public Door075InstrumentController insctumentController;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void AddedInstrument()
	{
		if(gameManager.GetDoorState()==0)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			// Matching on gameObject.name ties each slot to its own instrument without a separate
			// field.
			if(activeItem != null && activeItem.name.Equals(gameObject.name))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				GetComponent<Renderer>().enabled=true;
				GetComponent<Collider>().enabled=false;
				insctumentController.CheckInstrument();
				enabled=false;
			}
		}
	}
}
