/*
 * Builds a figure from five inventory parts. Each matching part used on it is consumed and shows
 * that part's slot object in obj. Once all five slots show, it enables this object's PickedItem
 * and stops itself. After every attempt the tutorial points at the first part still active in the
 * scene.
 */
using UnityEngine;
public class Door025Tors : MonoBehaviour
{
	public RoomController controller;
	
	private GameManager gameManager;
	
	public GameObject[] obj;
	
	public GameObject[] items;
	
	public GameObject men;
	
	public GameObject stand;
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void AddedItems()
	{
		if (this.gameManager.GetDoorState() == 0) {
			PickedItem item = this.gameManager.GetInventoryController().GetActiveItem();
			// Slots by name: LeftFootItem 0, RightFootItem 1, LeftHandItem 2, RightHandItem 3,
			// HelmItem 4. A part whose slot already shows is still consumed. An unmatched item
			// stays in the inventory.
			if (item != null && item.name.Equals("LeftFootItem")) {
				AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.obj[0].SetActive(true);
			} else {
				if (item != null && item.name.Equals("RightFootItem")) {
					AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
					this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					this.obj[1].SetActive(true);
				} else {
					if (item != null && item.name.Equals("LeftHandItem")) {
						AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
						this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
						this.obj[2].SetActive(true);
					} else {
						if (item != null && item.name.Equals("RightHandItem")) {
							AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
							this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
							this.obj[3].SetActive(true);
						} else {
							if (item != null && item.name.Equals("HelmItem")) {
								AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
								this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
								this.obj[4].SetActive(true);
							}
						}
					}
				}
			}
			// Runs for every attempt, matched or not, so the tutorial is refreshed even after a
			// wrong item.
			this.CheckMen();
		}
	}
	private void CheckMen()
	{
		this.Tutorial();
		// Needs obj to hold at least five entries.
		if (this.obj[0].activeSelf && this.obj[1].activeSelf && this.obj[2].activeSelf && this.obj[3].activeSelf && this.obj[4].activeSelf) {
			this.gameObject.GetComponent<PickedItem>().enabled = true;
			this.enabled = false;
		}
	}
	private void Tutorial()
	{
		// State is 2 plus the index of the first entry that is non-null and active. For example,
		// with items[0] inactive and items[1] active, State is 3. If no entry qualifies, State is
		// left unchanged.
		if (this.items[0] != null && this.items[0].activeSelf) {
			this.controller.tutorialAnimator.SetInteger("State", 2);
		} else if (this.items[1] != null && this.items[1].activeSelf) {
			this.controller.tutorialAnimator.SetInteger("State", 3);
		} else if (this.items[2] != null && this.items[2].activeSelf) {
			this.controller.tutorialAnimator.SetInteger("State", 4);
		} else if (this.items[3] != null && this.items[3].activeSelf) {
			this.controller.tutorialAnimator.SetInteger("State", 5);
		} else if (this.items[4] != null && this.items[4].activeSelf) {
			this.controller.tutorialAnimator.SetInteger("State", 6);
		}
	}
}
