/*
 * Swaps the wheel, but only while the jack is visible and lifted. The key (kept via Deselect)
 * removes the wheel once and shows the cover and the wheel item. The wheel item puts the wheel
 * back and hides the cover. The key then, with the wheel shown and sprite id 3, is consumed and
 * re-enables the jack for lowering.
 */
using UnityEngine;

public class Door057Wheel : MonoBehaviour {

	public GameObject jack;
	public GameObject wheelItem;
	public GameObject cover;
	private bool wheelIsOff;
	public RoomController controller;
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void PressWhell(){
		
		if (jack.GetComponent<Renderer> ().enabled && jack.GetComponent<Door057Jack> ().isLift) {

			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (!wheelIsOff && item != null && item.name.Equals ("KeyItem")) {
				// The key is only deselected, not extracted, so it stays available for the last
				// step.
				item.Deselect ();
				AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
				cover.SetActive(true);
				wheelIsOff = true;
				controller.tutorialAnimator.SetInteger ("State", 6);
				gameObject.GetComponent<Renderer> ().enabled = false;
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("wheel");
				wheelItem.GetComponent<Collider> ().enabled = true;
			} else if (item != null && item.name.Equals ("WheelItem")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger ("State", 2);
				gameObject.GetComponent<Renderer> ().enabled = true;
				cover.SetActive(false);
			} else if (GetComponent<Renderer> ().enabled && gameObject.GetComponent<tk2dSprite> ().spriteId == 3 && item != null && item.name.Equals ("KeyItem")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
				controller.tutorialAnimator.SetInteger ("State", 3);
				jack.GetComponent<Collider> ().enabled = true;
				GetComponent<Collider> ().enabled = false;
				this.enabled = false;
			}
		}
	}
}
