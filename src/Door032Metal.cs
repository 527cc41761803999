/*
 * While the door state is 0, using a StickItem on the metal piece takes the stick out of its cell
 * and swaps this object for stickMetalItem. It also enables the rope's collider, which leads on to
 * Door032Rope, and then disables this component.
 */
using UnityEngine;

public class Door032Metal : MonoBehaviour 
{

	public RoomController controller;

	private GameManager gameManager;

	public GameObject stickMetalItem;

	public GameObject rope; 

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void AddedMetalStick()
	{
		if(gameManager.GetDoorState()==0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();	
			if(item!=null&&item.name.Equals ("StickItem"))
			{
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
				stickMetalItem.SetActive(true);
				gameObject.SetActive(false);
				rope.GetComponent<Collider>().enabled=true;
				controller.tutorialAnimator.SetInteger("State",5);
				this.enabled=false;

			}
		}

	}
}
