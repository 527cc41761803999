/*
 * Checks the instrument slots in array order by renderer visibility. Each filled slot, counted
 * from index 0 without a gap, advances the tutorial state: 4, 6, 8, then 10. When all five are
 * filled, it sets state 0, deactivates oldman and opens the door, saving progress. An empty first
 * slot sets state 1.
 */
using UnityEngine;

public class Door075InstrumentController : MonoBehaviour {
	
	public GameObject[] instruments;
	GameManager gameManager;
	public RoomController controller;
	public GameObject oldman;
	public GameObject switchLevelRegion;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckInstrument()
	{
		// The nesting counts a slot only if every earlier slot is filled. For example, slots 0, 1
		// and 3 filled give state 6. Indexes 0 to 4 are read, so opening needs five entries.
		if(instruments[0].GetComponent<Renderer>().enabled==true){
			controller.tutorialAnimator.SetInteger("State",4);
			if( instruments[1].GetComponent<Renderer>().enabled==true){
				controller.tutorialAnimator.SetInteger("State",6);
				if(instruments[2].GetComponent<Renderer>().enabled==true){
					controller.tutorialAnimator.SetInteger("State",8);
					if(instruments[3].GetComponent<Renderer>().enabled==true){
						controller.tutorialAnimator.SetInteger("State",10);
						if(instruments[4].GetComponent<Renderer>().enabled==true){
							controller.tutorialAnimator.SetInteger("State",0);
							oldman.SetActive(false);
							OpenThisDoor();
						}
					}
				}
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger("State",1);
		}
	

	}

	void OpenThisDoor()
	{
		switchLevelRegion.transform.localPosition = new Vector3(-0.9f, -0.28f, -1f);
		controller.OpenDoor();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 76) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 76);
		}
		
		PlayerPrefs.SetInt ("Room076State", 1);
		
		PlayerPrefs.Save ();
		enabled = false;
	}
}
