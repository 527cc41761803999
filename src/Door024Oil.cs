/*
 * Lights one oil point, and only after the earth point is used. It plays a click and fades itself
 * to full alpha, which Door024Moon reads as lit, then calls pointController.Tutorial when the fade
 * ends. It also disables its own collider and nextPoint's collider.
 */
using UnityEngine;

public class Door024Oil : MonoBehaviour {
	public Door024Points earthController;

	public Door024Controller pointController;
	
	private GameManager gameManager;

	public GameObject nextPoint;

	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickOil () {
		if(earthController.earthUsed){
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
			LeanTween.alpha(gameObject, 1, 0.5f).setOnComplete (() => {
				pointController.Tutorial();
			});
			GetComponent<Collider>().enabled = false;
			nextPoint.GetComponent<Collider>().enabled = false;
		}
	}
}
