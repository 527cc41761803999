/*
 * Accepts a BallInBox item on the handle while the door state is 0. It consumes the item, sets
 * tutorial state 10, shows the ball and disables itself. Door074Handle calls AddedBall from
 * OnClick and then uses this renderer to decide whether cranking moves the chain.
 */
using UnityEngine;

public class Door074BallInHandle : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void AddedBall()
	{
		if (gameManager.GetDoorState () == 0) 
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			// The match is on the item's object name, so it must be exactly BallInBox.
			if (activeItem != null && activeItem.name.Equals ("BallInBox")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger("State",10);
				GetComponent<Renderer> ().enabled = true;
				enabled=false;
			}
		}	
	}
}
