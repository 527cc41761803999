/*
 * Swaps this placeholder for the mop when the player applies the MopItem inventory item while the
 * door state is 0. The item is consumed, the mop is activated and this object hides itself, so the
 * swap happens only once.
 */
using UnityEngine;

public class Door065MopCollider : MonoBehaviour {
	public GameObject mop;

	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ShowMop()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.name.Equals("MopItem"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				mop.SetActive(true);
				gameObject.SetActive(false);
			}
		}
	}
}
