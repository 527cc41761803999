/*
 * Toggles a box between its resting pose and a close-up at local origin and scale 1, with a 0.5 s
 * tween each way. The back box's collider is off while a tween runs. Showing enables this box's
 * and cupBoard3's colliders, and hiding turns them off again. isUsed blocks further toggles, and
 * isShowTutorial suppresses the hint on hide.
 */
using UnityEngine;
using DG.Tweening;

public class Door021Box : MonoBehaviour
{
	private Vector3 startPos;
	private Vector3 startScale;
	public RoomController controller;
	GameManager gameManager;
	private bool isShow;

	public GameObject cupBoard3;
	public GameObject backBox;

	public bool isUsed;
	public bool isShowTutorial;
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		// Captured once so that HideBox can tween back to the original placement.
		startPos = transform.localPosition;
		startScale = transform.localScale;
	}

	public void ClickBox ()
	{
		if (!isUsed) {
			if (!isShow) {
				ShowBox ();
			}else {
				HideBox ();
			}
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
		}
	}

	private void ShowBox(){
		controller.tutorialAnimator.SetInteger("State", 0);
		backBox.GetComponent<Collider> ().enabled = false;
		AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
		LeanTween.scale (gameObject, new Vector3 (1f, 1f, 1f), 0.5f);
		LeanTween.moveLocal (gameObject, Vector3.zero, 0.5f).setOnComplete (() => {
			// Picks the hint by whether cupBoard3 is already rotated: any nonzero Z angle gives
			// state 3, otherwise 2.
			if(cupBoard3.transform.eulerAngles.z != 0f){
				controller.tutorialAnimator.SetInteger("State", 3);
			}else
			controller.tutorialAnimator.SetInteger("State", 2);
			isShow = true;
			cupBoard3.GetComponent<Collider>().enabled = true;
			GetComponent<Collider>().enabled = true;
			backBox.GetComponent<Collider> ().enabled = true;
		});
	}

	private void HideBox(){
		controller.tutorialAnimator.SetInteger("State", 0);
		backBox.GetComponent<Collider> ().enabled = false;
		AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
		LeanTween.scale (gameObject, startScale, 0.5f);
		LeanTween.moveLocal (gameObject, startPos, 0.5f).setOnComplete (() => {
			if(!isShowTutorial)
				controller.tutorialAnimator.SetInteger("State", 1);
			isShow = false;
			cupBoard3.GetComponent<Collider>().enabled = false;
			GetComponent<Collider>().enabled = false;
			backBox.GetComponent<Collider> ().enabled = true;
		});
	}
}
