/*
 * Accepts a HookItem while the door state is 0. It consumes the item, plays a touch sound, sets
 * tutorial state 4 and shows the hook. It also enables the screw's collider so the next step
 * becomes clickable, then disables itself.
 */
using UnityEngine;

public class Door074Hook : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;
	public GameObject screw;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void AddedHook()
	{
		if (gameManager.GetDoorState () == 0) 
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			if (activeItem != null && activeItem.name.Equals ("HookItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.tutorialAnimator.SetInteger("State",4);
				GetComponent<Renderer> ().enabled = true;
				screw.GetComponent<Collider> ().enabled=true;
				enabled=false;
			}
		}	
	}
}
