/*
 * Two tap handlers drive this object. OpenDoors shows the open_doors sprite, advances the tutorial
 * to state 2 and disables its own collider so it fires only once. ShowBag hides the bag pickup,
 * shows the bag and sets the tutorial to state 3.
 */
using UnityEngine;

public class Door067OpenDoors : MonoBehaviour {
	public GameObject bag;
	public GameObject bagItem;

	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void OpenDoors()
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite("open_doors");
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
		controller.tutorialAnimator.SetInteger("State", 2);
		GetComponent<Collider>().enabled = false;
	}
	
	public void ShowBag()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
		controller.tutorialAnimator.SetInteger("State", 3);	
		bagItem.SetActive(false);		
		bag.SetActive(true);
		this.enabled = false;
	}
}
