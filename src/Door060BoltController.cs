/*
 * Opens the door once both bolts are inactive. The gas tool calls CheckBolts each time a bolt
 * falls. When neither remains, the drag stops, the gas is hidden and room 61 progress is saved.
 */
using UnityEngine;

public class Door060BoltController : MonoBehaviour {

	public GameObject topBolt;
	public GameObject bottomBolt;
	public GameObject gas;
	private GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckBolts(){
		if (!bottomBolt.activeSelf && !topBolt.activeSelf) {
			gas.GetComponent<Door060Gas> ().ButtonRelease ();
			gas.SetActive (false);
			OpenThisDoor ();
		}
	}

	public void OpenThisDoor(){
		controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 61) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 61);
		}
		PlayerPrefs.SetInt ("Room061State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
