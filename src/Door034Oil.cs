/*
 * The torch's name carries its stage. A TorchItem used here becomes TorchOil, which Door034Lamp
 * turns into TorchFlamed. A TorchFlamed brought back here is consumed and fades room2 in; after
 * that the door opens, the level-switch region moves and progress for room 35 is saved.
 */
using UnityEngine;

public class Door034Oil : MonoBehaviour {

	public RoomController controller;

	private GameManager gameManager;

	public GameObject room2;

	public GameObject swithLevelRegion;

	void Start () 
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void TouchOil()
	{
		PickedItem item = gameManager.GetInventoryController().GetActiveItem();	
		// These checks are on the name, so the rename in each branch is what moves the torch to
		// its next stage.
		if(item!=null&&item.name.Equals ("TorchItem"))
		{
			controller.tutorialAnimator.SetInteger("State",2);
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			item.stateOnSelect=4;			
			item.GetComponent<tk2dSprite>().SetSprite("torch_oil");
			item.name="TorchOil";
			item.Deselect();
		}
		else if(item!=null&&item.name.Equals ("TorchFlamed"))
		{
			gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
			AudioSource.PlayClipAtPoint(gameManager.sndMatches, Camera.main.transform.position);
			controller.tutorialAnimator.SetInteger("State",0);
			// Opening the door and saving both wait for the 0.5 s fade to finish.
			LeanTween.alpha(room2,1,0.5f).setOnComplete(()=>
			{
				controller.OpenDoor();	
				swithLevelRegion.transform.localPosition=new Vector3(-0.4f,-0.8f,-1f);
				if(PlayerPrefs.GetInt("LastOpenedRoomID", 1)<35)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 35);	
				}
				
				PlayerPrefs.SetInt("Room035State",1);
				PlayerPrefs.Save();	
				this.enabled=false;
			});
		}

	}
}
