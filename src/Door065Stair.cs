/*
 * Finishes the stair puzzle once the mop's point comes within 0.5 world units of this object. A
 * sound plays, the stair is shown with its stair_3 sprite, the mop's drag is ended and the mop is
 * hidden, and OpenThisDoor is scheduled half a second later to open the door and save progress.
 */
using UnityEngine;

public class Door065Stair : MonoBehaviour {
	public GameObject mopPoint;
	public GameObject mop;
	public GameObject switchLevelRegion;
	public GameObject stair;
	bool isUsed = false;

	GameManager gameManager;
	public RoomController controller;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(mop.activeSelf && !isUsed && Vector2.Distance(mopPoint.transform.position, gameObject.transform.position) < 0.5f)
		{
			isUsed = true;
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			stair.GetComponent<tk2dSprite>().SetSprite("stair_3");
			stair.SetActive(true);
			// Ends any drag in progress before the mop is hidden.
			mop.GetComponent<Door065Mop>().ButtonRelease();
			mop.SetActive(false);
			Invoke("OpenThisDoor", 0.5f);
			gameObject.SetActive(false);
			this.enabled = false;
		}
	}

	void OpenThisDoor()
	{
		switchLevelRegion.transform.localPosition = new Vector3(-1.1f, 2.4f, -1);
		controller.OpenDoor();
		// Records 66 as the furthest room only if the saved value, which defaults to 1, is lower.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 66)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 66);
		}
		PlayerPrefs.SetInt("Room066State", 1);
		PlayerPrefs.Save();
		this.enabled = false;
	}
}
