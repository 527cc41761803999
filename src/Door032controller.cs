/*
 * Counts the boards removed from the door, in order. Each removed prefix raises the tutorial
 * state, and once all three boards are inactive the door opens and progress is saved.
 */
using UnityEngine;

public class Door032controller : MonoBehaviour 
{

	public GameObject[] board;

	public RoomController controller;

	private GameManager gameManager;

	void Start()
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void CheckBoard()
	{
		// Only the prefix counts. If board 1 is gone while board 0 remains, the state is still 7.
		if(board[0].activeSelf==false)
		{
			controller.tutorialAnimator.SetInteger("State",8);
			if(board[1].activeSelf==false)
			{
				controller.tutorialAnimator.SetInteger("State",9);
				if(board[2].activeSelf==false)
				{
					OpenThisDoor();
				}
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger("State",7);
		}
	}

	void OpenThisDoor()
	{	
		
		if(gameManager.GetDoorState()==0)
		{	
			// This removes the active inventory item, which Door032Board does not do itself.
			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			controller.tutorialAnimator.SetInteger("State",0);
			controller.OpenDoor();		

			if(PlayerPrefs.GetInt("LastOpenedRoomID", 1)<33)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 33);	
			}
			
			PlayerPrefs.SetInt("Room033State",1);
			PlayerPrefs.Save();	
			this.enabled=false;
		}
	}

}
