/*
 * Handles a tap on the fuel can, but acts only once the can has been slid to a negative local x.
 * It then changes the sprite, shows the petrol cap, enables the handle's collider in place of its
 * own, and advances the tutorial to state 3.
 */
using UnityEngine;

public class Door066Fuel : MonoBehaviour {
	public GameObject petrolCap;
	public GameObject handler;

	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ClickFuel()
	{
		if(this.transform.localPosition.x < 0)
		{
			this.gameObject.GetComponent<tk2dSprite>().SetSprite("fuel2");
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
			petrolCap.SetActive(true);
			handler.GetComponent<Collider>().enabled = true;
			this.gameObject.GetComponent<Collider>().enabled = false;
			controller.tutorialAnimator.SetInteger("State", 3);
			this.enabled = false;
		}
	}
}
