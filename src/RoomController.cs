/*
 * Opens the door: marks it opening, plays a tick, and fades the door's alpha to 0 over a second,
 * after which the state becomes open.
 */
using UnityEngine;

public class RoomController : MonoBehaviour {
	public Animator tutorialAnimator;
	public GameObject door;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenDoor(){
		//дверь уже открывается или открыта
		if (gameManager.GetDoorState () != 0) {
			return;
		}
		// Marked before the fade so a repeat call during it returns at the guard.
		gameManager.CallOnDoorOpening();
		AudioSource.PlayClipAtPoint (gameManager.sndTick, Camera.main.transform.position);
		LeanTween.alpha (door, 0, 1f).setOnComplete (() => {
			//комнату могли уже покинуть (Door066Door)
			if (gameManager.GetDoorState () == 1) {
				gameManager.CallOnDoorOpened ();
			}
		});
	}

	public void HideObjects(){
		gameObject.SetActive(false);
	}
}
