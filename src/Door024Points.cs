/*
 * Marks the earth point as used on click; Door024Oil, Door024OilCenter and Door024Moon all check
 * this flag.
 */
using UnityEngine;

public class Door024Points : MonoBehaviour {
	public bool earthUsed;
	
	private GameManager gameManager;

	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickEarth () {
		earthUsed = true;
		// Disabling the collider makes the click count once, until Door024Moon clears earthUsed.
		GetComponent<Collider>().enabled = false;
		LeanTween.alpha(gameObject, 1, 0.5f);
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
		controller.tutorialAnimator.SetInteger("State", 2);
		
	}
}
