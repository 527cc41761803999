/*
 * Breaks the box with the item named Hummer. The first hit swaps the sprite to the broken image.
 * The second hit removes the item, disables the box's collider, lowers the box and enables the
 * lever's collider.
 */
using UnityEngine;
using DG.Tweening;

public class Door022Box : MonoBehaviour {
	public RoomController controller;
	GameManager gameManager;
	/// <summary>
	/// Counts hits; a hit counts only when the door state is 0 and Hummer is the active item.
	/// </summary>
	private int i;
	public GameObject leverItem;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchBox()
	{

		if(gameManager.GetDoorState() == 0){
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null) {
				if (item.name.Equals ("Hummer")) {
					AudioSource.PlayClipAtPoint (gameManager.sndBlow, Camera.main.transform.position);
					i++;
					if (i == 1) {
						gameObject.GetComponent<tk2dSprite> ().SetSprite ("broken-door");
					} else if (i >= 2) {
						controller.tutorialAnimator.SetInteger ("State", 0);
						gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
						GetComponent<Collider> ().enabled = false;
						LeanTween.moveLocalY (this.gameObject, -1.2f, 0.5f).setOnComplete (() => {
							controller.tutorialAnimator.SetInteger ("State", 4);
						});
						leverItem.GetComponent<Collider> ().enabled = true;
						enabled = false;
					}
				}
			}
		}
	}
}
