/*
 * A two-stage hatch, where the renderer being on or off is the only stage marker. While the
 * renderer is on, a tap fades the hatch out, then hides it and makes the stairs item clickable.
 * Once the hatch is hidden, using the StairsItem places the stairs, moves the level-switch region,
 * opens the door and saves progress for room 34.
 */
using UnityEngine;

public class Door033SlideDoor : MonoBehaviour {

	public RoomController controller;


	private GameManager gameManager;

	public GameObject stairs;

	public GameObject swithLevelRegion;

	public GameObject stairsItem;

	void Start()
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void OpenHatch()
	{		
		// The renderer stays on during the 0.5 s fade, so a tap during that time also lands in
		// this branch.
		if(GetComponent<Renderer>().enabled)
		{
			controller.tutorialAnimator.SetInteger("State",0);
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
			LeanTween.alpha(gameObject,0,0.5f).setOnComplete(()=>{
				GetComponent<Renderer>().enabled=false;
				stairsItem.GetComponent<Collider>().enabled=true;
				controller.tutorialAnimator.SetInteger("State",3);
			});		
		}
		else
		{
			if(gameManager.GetDoorState()==0)
			{
				PickedItem item = gameManager.GetInventoryController().GetActiveItem();	
				if(item!=null&&item.name.Equals ("StairsItem"))
				{
					controller.tutorialAnimator.SetInteger("State",0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
					stairs.SetActive(true);
					swithLevelRegion.transform.localPosition=new Vector3(-0.1f,-0.92f,-1f);
					controller.OpenDoor();	
					// The stored room only rises, here to 34.
					if(PlayerPrefs.GetInt("LastOpenedRoomID", 1)<34)
					{
						PlayerPrefs.SetInt("LastOpenedRoomID", 34);	
					}
					
					PlayerPrefs.SetInt("Room034State",1);
					PlayerPrefs.Save();	
					this.enabled=false;
				}
			}



		}
	}
}
