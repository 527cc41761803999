/*
 * Tracks the rotation puzzle across the first eight parts. Each part calls CheckParts when it
 * lands correctly. CheckParts walks the parts in order and moves the hint from state 2 up to 8 for
 * each leading part in place; state 1 means the first part is wrong. When all eight are right, it
 * marks the end, switches three icons, hides the field and opens the door one second later.
 */
using UnityEngine;

public class Door023Controller : MonoBehaviour {
	public Door023Field fieldController;
	public RoomController controller;
	public GameObject[] icons;
	public bool isEnd;

	public void CheckParts()
	{
		if (fieldController.parts [0].isRight) {
			controller.tutorialAnimator.SetInteger("State", 2);
			if (fieldController.parts [1].isRight) {
				controller.tutorialAnimator.SetInteger("State", 3);
				if (fieldController.parts [2].isRight) {
					controller.tutorialAnimator.SetInteger("State", 4);
					if (fieldController.parts [3].isRight) {
						controller.tutorialAnimator.SetInteger("State", 5);
						if (fieldController.parts [4].isRight) {
							controller.tutorialAnimator.SetInteger("State", 6);
							if (fieldController.parts [5].isRight) {
								controller.tutorialAnimator.SetInteger("State", 7);
								if (fieldController.parts [6].isRight) {
									controller.tutorialAnimator.SetInteger("State", 8);
									if (fieldController.parts [7].isRight) {
										isEnd = true;
										icons[0].GetComponent<tk2dSprite>().SetSprite("rocket2");
										icons[1].GetComponent<tk2dSprite>().SetSprite("electricity2");
										icons[2].GetComponent<tk2dSprite>().SetSprite("radar2");
										fieldController.Hide();
										controller.tutorialAnimator.SetInteger("State", 0);
										// Invoke finds the method by its name, so renaming
										// OpenThisDoor requires updating this string.
										Invoke("OpenThisDoor", 1f);
										fieldController.gameObject.SetActive(false);
									}
								}
							}
						}
					}
				}
			}
		}else{
			controller.tutorialAnimator.SetInteger("State", 1);
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 24)
			PlayerPrefs.SetInt ("LastOpenedRoomID", 24);
		PlayerPrefs.SetInt ("Room024State", 1);
		PlayerPrefs.Save ();
	}
}
