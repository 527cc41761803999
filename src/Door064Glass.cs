/*
 * Breaks the glass when the active inventory item is named Bit, and only while the door state is
 * 0. The item is consumed, the glass is hidden and the axe's collider is enabled so the axe
 * becomes clickable; any other item is ignored silently.
 */
using UnityEngine;

public class Door064Glass : MonoBehaviour {
	GameManager gameManager;
	public RoomController controller;
	public GameObject axeItem;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void CrashGlass()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item != null && item.name.Equals("Bit"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndGlass, Camera.main.transform.position);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.gameObject.SetActive(false);
				axeItem.GetComponent<Collider>().enabled = true;
				this.enabled = false;
			}
		}
	}
}
