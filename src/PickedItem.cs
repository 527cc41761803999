/*
 * A tap picks the item up into the first empty inventory cell, and later taps select or deselect
 * it; selecting first deselects every held item, so this one becomes the item the inventory
 * reports as active. Each change also sets the room's tutorial animator state.
 */
using UnityEngine;

public class PickedItem : MonoBehaviour {
	public RoomController controller;
	public int stateOnSelect;
	public int stateOnDeselect;
	public int stateOnPickup;
	//0 - в комнате, 2 - в инвентаре, 3 - выбран
	public int currentState;
	private GameManager gameManager;

	void Awake () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Click(){
		if (currentState == 0) {
			if (enabled) {
				PickUp();
			}
		} else if (currentState == 2) {
			gameManager.GetInventoryController().DeselectAll();
			currentState = 3;
			controller.tutorialAnimator.SetInteger ("State", stateOnSelect);
			AudioSource.PlayClipAtPoint (gameManager.sndClick, Camera.main.transform.position);
		} else if (currentState == 3) {
			Deselect();
			controller.tutorialAnimator.SetInteger ("State", stateOnDeselect);
		}
	}

	void PickUp(){
		// With every cell full the loop ends without a change and the item stays in the room.
		foreach (InventoryCell cell in gameManager.GetInventoryController().cells) {
			if (cell.IsCellEmpty()) {
				cell.item = this;
				currentState = 2;
				// Parenting first makes the tween below move it to local (0, 0, -1) in the cell's
				// space.
				transform.parent = cell.transform;
				controller.tutorialAnimator.SetInteger ("State", stateOnPickup);
				AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
				//уменьшаем и переносим в ячейку
				LeanTween.moveLocal (gameObject, new Vector3(0, 0, -1), 0.3f);
				LeanTween.scale (gameObject, new Vector3(0.5f, 0.5f, 1), 0.3f);
				return;
			}
		}
	}

	public void Deselect(){
		if (currentState == 3) {
			currentState = 2;
		}
	}

	public void DestroyItem(){
		foreach (InventoryCell cell in gameManager.GetInventoryController().cells) {
			if (cell.item == this) {
				// Passing false clears the cell without calling DestroyItem again.
				cell.ExtractItem(false);
			}
		}
		LeanTween.cancel(gameObject);
		gameObject.SetActive(false);
	}
}
