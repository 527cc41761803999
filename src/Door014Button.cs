/*
 * Using "ButtonItem" at door state 0 consumes the item, sets tutorial state 5 and makes this
 * button visible. It also enables the Door014SlideButton component on the same object and turns
 * this component off.
 */
using UnityEngine;

public class Door014Button : MonoBehaviour {
	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void AddedButton(){
		if (gameManager.GetDoorState () == 0) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null) {
				if (item.name.Equals ("ButtonItem")) {
					//притащили кнопку
					controller.tutorialAnimator.SetInteger ("State", 5);
					AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem(true);
					gameObject.GetComponent<Renderer> ().enabled = true;
					gameObject.GetComponent<Door014SlideButton> ().enabled = true; 
					enabled = false;
				}
			} 
		}
	}
}
