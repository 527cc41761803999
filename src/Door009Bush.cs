/*
 * Each tap with the "Machete" item at door state 0 plays a tick and wobbles the bush to -5 degrees
 * and back. isUsed ignores hits that arrive while a wobble is still running. On the third counted
 * hit the bush fades out, is deactivated and asks Door009Controller to recheck its items.
 */
using UnityEngine;

public class Door009Bush : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;
	private int i;
	private bool isUsed;
	public Door009Controller doorController;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HackBush(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("Machete")) {
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
					if (!isUsed) {
						isUsed = true;
						LeanTween.rotateZ (gameObject, -5, 0.2f).setOnComplete (() => {
							LeanTween.rotateZ (gameObject, 0, 0.2f).setOnComplete (() => {
								isUsed = false;
							});
						});
						// i counts only hits that started a wobble, so i > 2 first holds on the
						// third one.
						i++;
						if (i > 2) {
							AudioSource.PlayClipAtPoint (gameManager.sndBlow, Camera.main.transform.position);
							LeanTween.alpha (gameObject, 0, 0.5f).setOnComplete (() => {
								gameObject.SetActive (false);
								doorController.CheckItems ();
								enabled = false;
							});
						}
					}
				}
			}
		}
	}
}
