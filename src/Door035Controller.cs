/*
 * Checks four rotating rings against the positions 4, 4, 2 and 6. Each ring matched in order
 * raises the tutorial state. A full match disables the ring colliders and opens the door 0.5 s
 * later.
 */
using UnityEngine;

public class Door035Controller : MonoBehaviour 
{
	

	public Door035Ring[] ring;

	public RoomController controller;

	private GameManager gameManager; 

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void CheckRings()
	{
		if(ring[0].position==4)
		{			
			controller. tutorialAnimator.SetInteger("State",2);
			if(ring[1].position==4)
			{			
				controller.tutorialAnimator.SetInteger("State",3);
				if(ring[2].position==2)
				{			
					controller.tutorialAnimator.SetInteger("State",4);
					if(ring[3].position==6)
					{		
						controller.tutorialAnimator.SetInteger("State",0);
						// Invoke calls Delay by its name, so renaming that method would stop the
						// door from opening without any error.
						Invoke("Delay", 0.5f);
						foreach(Door035Ring ringItem in ring)
						{
							// The colliders go off so that the rings cannot move during the delay.
							ringItem.GetComponent<Collider>().enabled=false;
						}
					}
				}
			}
		}
		else
			controller.tutorialAnimator.SetInteger("State",1);
	}

	void Delay()
	{
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1)<36)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 36);	
		}
		
		PlayerPrefs.SetInt("Room036State",1);
		PlayerPrefs.Save();	
		this.enabled=false;
	}
}
