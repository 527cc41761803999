/*
 * Plays the helicopter departure as a timed chain once the door is tapped. ClosedDoor swaps the
 * petrol cap sprite; HideFuel follows 0.5 s later and slides the fuel away; Engine follows 0.5 s
 * after that and starts the rotor animation. TakeOff comes 1.5 s later: it opens the door, flies
 * the helicopter up while shrinking it, and may move on to the next room.
 */
using UnityEngine;

public class Door066Door : MonoBehaviour {
	public GameObject petrolCap;
	public GameObject fuel;
	public GameObject helicopter;
	public Door066Helicopter airCrew;
	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ClosedDoor()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		GetComponent<Collider>().enabled = false;
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
		petrolCap.GetComponent<tk2dSprite>().SetSprite("petrol_cap1");
		gameObject.SetActive(false);
		Invoke("HideFuel", 0.5f);
	}
	
	void HideFuel()
	{
		fuel.GetComponent<tk2dSprite>().SetSprite("fuel1");
		
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
		petrolCap.SetActive(false);
		LeanTween.moveLocalX(fuel, -3f, 0.5f);		
		Invoke("Engine", 0.5f);
	}
	
	void Engine()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndHelicopter, Camera.main.transform.position);
		airCrew.StartEngine();
		Invoke("TakeOff", 1.5f);
	}
	
	void TakeOff()
	{		
		OpenThisDoor();
		
		LeanTween.moveLocalY(helicopter, 5.2f, 1.5f).setOnComplete(()=>
		{
			helicopter.SetActive(false);
		});
		LeanTween.scale(helicopter, new Vector3(0.5f, 0.5f, 0.5f), 1.5f);
		gameManager.CallOnDoorOpened();
		// Only a door state of 2 after CallOnDoorOpened advances straight to the next room and
		// hides the room's objects; any other state leaves the player here.
		if(gameManager.GetDoorState() == 2)
		{
			gameManager.GoToNextRoom();
			controller.HideObjects();
		}
	}

	void OpenThisDoor()
	{
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 67)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 67);
		}
		PlayerPrefs.SetInt("Room067State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
