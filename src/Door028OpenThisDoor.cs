/// <summary>
/// Opens the door when it is clicked with the active inventory item named "Card" while the door
/// state is 0. The card is consumed, the furthest room raised to at least 29 and Room029State set.
/// Other items, or none, change nothing.
/// </summary>
public class Door028OpenThisDoor : UnityEngine.MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;
	private void Start()
	{
		this.gameManager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void OpenThisDoor()
	{
		if (this.gameManager.GetDoorState() == 0) {
			PickedItem item = this.gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("Card")) {
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.controller.OpenDoor();
				if (UnityEngine.PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 29) {
					UnityEngine.PlayerPrefs.SetInt("LastOpenedRoomID", 29);
				}
				UnityEngine.PlayerPrefs.SetInt("Room029State", 1);
				UnityEngine.PlayerPrefs.Save();
				this.enabled = false;
			}
		}
	}
}
