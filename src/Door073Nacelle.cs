/*
 * When clicked, clears the tutorial state and opens the door. It moves the level-switch region
 * into place, calls the room controller's OpenDoor, saves progress to PlayerPrefs and disables
 * itself.
 */
using UnityEngine;

public class Door073Nacelle : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelRegion;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void Click()
	{
		controller.tutorialAnimator.SetInteger("State",0);
		OpenThisDoor();
	}

	void OpenThisDoor()
	{
		switchLevelRegion.transform.localPosition = new Vector3(0.06f, 0.45f, -4.0f);
		controller.OpenDoor();
		// LastOpenedRoomID defaults to 1 and is only ever raised, so earlier rooms never lower
		// saved progress.
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 74) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 74);
		}
		
		PlayerPrefs.SetInt ("Room074State", 1);
		
		PlayerPrefs.Save ();
		enabled = false;
	}
}
