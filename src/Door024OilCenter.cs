/*
 * Lights the centre oil point, then unlocks whichever outer oil sprite in oilController is still
 * unlit and points the tutorial at it.
 */
using UnityEngine;

public class Door024OilCenter : MonoBehaviour {
	public Door024Points earthController;

	public Door024Controller pointController;

	private GameManager gameManager;

	public tk2dSprite[] oilController;
	
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickOil () {
		if(earthController.earthUsed && oilController[0].color.a >= 1 || oilController[1].color.a >= 1){
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
			LeanTween.alpha(gameObject, 1, 0.5f);
			GetComponent<Collider>().enabled = false;
			// oilController[0] is unlocked first while it is below full alpha (tutorial State 2);
			// otherwise oilController[1] is unlocked (State 4).
			if(oilController[0].color.a < 1){
				oilController[0].GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 2);
			} else {
				oilController[1].GetComponent<Collider>().enabled = true;
				controller.tutorialAnimator.SetInteger("State", 4);
			}
		}
	}
}
