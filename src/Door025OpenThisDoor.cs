/// <summary>
/// Opens the door when it is clicked with the active inventory item named "Stand" while the door
/// state is 0. The item is removed, the tutorial cleared, the door opened, the furthest room raised
/// to at least 26 and Room026State set. Any other item, or none, does nothing.
/// </summary>
public class Door025OpenThisDoor : UnityEngine.MonoBehaviour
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
			if (item != null && item.name.Equals("Stand")) {
				this.controller.tutorialAnimator.SetInteger("State", 0);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.controller.OpenDoor();
				if (UnityEngine.PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 26) {
					UnityEngine.PlayerPrefs.SetInt("LastOpenedRoomID", 26);
				}
				UnityEngine.PlayerPrefs.SetInt("Room026State", 1);
				UnityEngine.PlayerPrefs.Save();
				this.enabled = false;
			}
		}
	}
}
