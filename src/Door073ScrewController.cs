/*
 * Judges the two screws by whether their colliders are disabled, a flag Door073Screw sets after
 * the key is used. With screw1 done, the key's stateOnSelect becomes 7. With screw2 also done, the
 * inventory is cleared, the tutorial goes to state 9 and the pedal mechanism's collider is
 * enabled. Otherwise stateOnSelect becomes 5.
 */
using UnityEngine;

public class Door073ScrewController : MonoBehaviour {
	
	public GameObject screw1;
	public GameObject screw2;
	public GameObject pedalMechanismItem;
	public GameObject keyItem;

	GameManager gameManager;
	public RoomController controller;

	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void CheckScrew()
	{
		if(screw1.GetComponent<Collider>().enabled == false)
		{
			keyItem.GetComponent<PickedItem>().stateOnSelect = 7;
			controller.tutorialAnimator.SetInteger("State",4);
			if(screw2.GetComponent<Collider>().enabled == false)
			{
				gameManager.GetInventoryController().CleanUp();
				// This overrides the state 4 set just above whenever both screws are done.
				controller.tutorialAnimator.SetInteger("State",9);
				pedalMechanismItem.GetComponent<Collider>().enabled=true;
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger("State",4);
			keyItem.GetComponent<PickedItem>().stateOnSelect = 5;
		}

	}

}
