/*
 * Runs the lamp puzzle. Tutorial is called after each button press. It reads the buttons' isActive
 * flags in order against the sequence active, active, inactive, active, inactive, and sets the
 * tutorial state to how far that sequence matched. It then calls OpenDoor, which opens the door
 * only when all six lamps show sprite 0 and the door state is 0.
 */
using UnityEngine;

public class Door031Controller : MonoBehaviour 
{
	public GameObject[] lamps;

	private GameManager gameManager;

	public RoomController controller;

	public GameObject portal;

	public GameObject swithLevelRegion;

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenDoor()
	{
		// The opening test reads lamp sprites, not isActive. It passes only when the combined
		// toggles leave every lamp at sprite 0.
		if(lamps[0].GetComponent<tk2dSprite>().spriteId==0&&
		   lamps[1].GetComponent<tk2dSprite>().spriteId==0&&
		   lamps[2].GetComponent<tk2dSprite>().spriteId==0&&
		   lamps[3].GetComponent<tk2dSprite>().spriteId==0&&
		   lamps[4].GetComponent<tk2dSprite>().spriteId==0&&
		   lamps[5].GetComponent<tk2dSprite>().spriteId==0&&gameManager.GetDoorState()==0)
		{				
			controller.tutorialAnimator.SetInteger("State",0);
			GetComponent<RoomController>().OpenDoor();
			// The level-switch region is moved and progress is saved only after the portal has
			// fully faded in.
			LeanTween.alpha(portal,1,0.5f).setOnComplete(()=>
			{
				swithLevelRegion.transform.localPosition=new Vector3(0,-0.2f,-2);
				// The stored room only rises; 32 replaces any lower value.
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1)<32)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 32);	
				}
				
				PlayerPrefs.SetInt("Room032State",1);
				PlayerPrefs.Save();	
			});
			// Lamp colliders are disabled so that no further presses can change the solved lamps.
			lamps[0].GetComponent<Collider>().enabled=false;
			lamps[1].GetComponent<Collider>().enabled=false;
			lamps[2].GetComponent<Collider>().enabled=false;
			lamps[3].GetComponent<Collider>().enabled=false;
			lamps[4].GetComponent<Collider>().enabled=false;
			lamps[5].GetComponent<Collider>().enabled=false;
		}
	}

	public void Tutorial()
	{
		if(lamps[0].GetComponent<Door031Button>().isActive)
		{		
			// Example: if buttons 0, 1 and 2 are all active, the state stops at 3, because the
			// third check needs button 2 to be inactive.
			controller.tutorialAnimator.SetInteger("State",2);
			if(lamps[1].GetComponent<Door031Button>().isActive)
			{
				controller.tutorialAnimator.SetInteger("State",3);
				if(lamps[2].GetComponent<Door031Button>().isActive==false)
				{
					controller.tutorialAnimator.SetInteger("State",4);
					if(lamps[3].GetComponent<Door031Button>().isActive)
					{	
						controller.tutorialAnimator.SetInteger("State",5);
						if(lamps[4].GetComponent<Door031Button>().isActive==false)
						{
							controller.tutorialAnimator.SetInteger("State",6);
							if(lamps[5].GetComponent<Door031Button>().isActive)
							{		
							
							}							
						}
					}
				}
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger("State",1);
		}
		OpenDoor();
	}
}
