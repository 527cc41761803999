/*
 * Valve code: every valve rotation calls CheckValves, which compares the four valves in fixed
 * order against 2, 5, 1 and 3. Each correct valve in sequence sets the next tutorial state, and a
 * wrong first valve sets state 2. When all four match, the door opens, room 14 is saved and the
 * lever's collider is turned off.
 */
using UnityEngine;

public class Door013Controller : MonoBehaviour {
	public Door013Valve[] valve;
	public RoomController controller;
	private GameManager gameManager;
	public GameObject lever;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckValves(){
		if (valve [0].value == 2) {
			controller.tutorialAnimator.SetInteger ("State", 3);
			if (valve [1].value == 5) {
				controller.tutorialAnimator.SetInteger ("State", 4);
				// A later wrong valve leaves the tutorial state at the last step reached, such as
				// 4 when only valves 0 and 1 match.
				if (valve [2].value == 1) {
					controller.tutorialAnimator.SetInteger ("State", 5);
					if (valve [3].value == 3) {
						controller.tutorialAnimator.SetInteger ("State", 0);
						OpenThisDoor ();
						lever.GetComponent<Collider> ().enabled = false;
					}
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger ("State", 2);
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		//сохраняем открытие комнаты
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 14) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 14);
		}
		PlayerPrefs.SetInt ("Room014State", 1);
		PlayerPrefs.Save ();
	}
}
