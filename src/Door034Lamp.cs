/*
 * Lights the oiled torch. If the active item is named TorchOil, it is renamed TorchFlamed, given a
 * new sprite and select state, and deselected; Door034Oil then accepts it. No door-state check is
 * made here.
 */
using UnityEngine;

public class Door034Lamp : MonoBehaviour {

	public RoomController controller;

	private GameManager gameManager;

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void TouchLamp()
	{
		PickedItem item = gameManager.GetInventoryController().GetActiveItem();	
		if(item!=null&&item.name.Equals ("TorchOil"))
		{
			controller.tutorialAnimator.SetInteger("State",2);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			item.stateOnSelect=3;			
			item.GetComponent<tk2dSprite>().SetSprite("torch_flamed");
			item.name="TorchFlamed";
			item.Deselect();
		}
	}

}
