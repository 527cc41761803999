/*
 * A click on the lever flips its sprite vertically with a y scale of -1. It then turns off its
 * collider so it cannot be clicked again, and opens the door without checking the door state. It
 * raises `LastOpenedRoomID` to at least 19 and sets `Room019State` to 1.
 */
using UnityEngine;

public class Door018lever : MonoBehaviour {


	
	public RoomController controller;
	private GameManager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
	}
	
	public void ClickLever()
	{
		controller.tutorialAnimator.SetInteger("State",0);

		gameObject.GetComponent<tk2dSprite>().scale = new Vector3(1f,-1f,1f);
		
		GetComponent<Collider>().enabled=false;
		OpenThisDoor();
	}
	
	private void OpenThisDoor()
	{
		controller.OpenDoor();
		// The default 1 applies when no room has been saved, and a higher stored value is kept.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<19)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID",19);
		}
		PlayerPrefs.SetInt("Room019State",1);
		PlayerPrefs.Save();
	}
}
