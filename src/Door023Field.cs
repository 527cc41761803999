/*
 * Shows and hides a close-up of the puzzle board. Show disables this object's collider and tweens
 * plase to local origin at scale 1. When that tween ends, Show asks each part to check its
 * position. Hide tweens plase back to the start position at scale 0.17, then deactivates it and
 * restores the collider.
 */
using UnityEngine;
using DG.Tweening;

public class Door023Field : MonoBehaviour {
	/// <summary>
	/// Set as soon as Show starts, but cleared only when the hide tween finishes.
	/// </summary>
	private bool isShow;
	private Vector3 startPos;
	public GameObject plase;
	public RoomController controller;
	GameManager gameManager;
	public Door023RotatePart[] parts;
	public Door023Controller doorController;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPos = gameObject.transform.localPosition;
	}

	public void Show()
	{
		if (!isShow) {
			gameObject.GetComponent<Collider>().enabled = false;
			isShow = true;
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocal (plase, Vector3.zero, 0.5f);
			LeanTween.scale (plase, new Vector2 (1f, 1f), 0.5f).setOnComplete (() => {
				foreach(Door023RotatePart part in parts){
					part.CheckPosition();
				}
			});
			plase.SetActive (true);
		}
	}

	public void Hide()
	{
		if(isShow){
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);

			LeanTween.scale (plase, new Vector2 (0.17f, 0.17f), 0.5f);
			LeanTween.moveLocal (plase, startPos, 0.5f).setOnComplete(()=>{
				plase.SetActive(false);
				isShow = false;
				gameObject.GetComponent<Collider>().enabled = true;
				// Shows the state 9 hint only while the puzzle is unsolved.
				if(!doorController.isEnd)
					controller.tutorialAnimator.SetInteger("State", 9);
			});
		}
	}
}
