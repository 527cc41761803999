/*
 * Checks six rotating parts in order and sets the tutorial state from how many leading parts are
 * correct. State 1 means the first part is wrong. For n leading correct parts, the state is n+1
 * for n from 1 to 5. For example, three correct parts and a wrong fourth give state 4. When all
 * six are correct, it clears the tutorial, hides and deactivates the field, and opens the door
 * half a second later.
 */
using UnityEngine;

public class Door016Controller : MonoBehaviour {

	public Door016RotatePart[] parts;
	public Door016Field fieldController;
	public RoomController controller;
	
	/// <summary>
	/// The array is indexed up to 5, so `parts` must hold at least six entries.
	/// </summary>
	public void CheckParts()
	{
		if(parts[0].isRight == true)
		{
			controller.tutorialAnimator.SetInteger("State",2);
			if(parts[1].isRight == true)
			{
				controller.tutorialAnimator.SetInteger("State",3);
				if(parts[2].isRight == true)
				{
					controller.tutorialAnimator.SetInteger("State",4);
					if(parts[3].isRight == true)
					{
						controller.tutorialAnimator.SetInteger("State",5);
						if(parts[4].isRight == true)
						{
							controller.tutorialAnimator.SetInteger("State",6);
							if(parts[5].isRight== true)
							{
								controller.tutorialAnimator.SetInteger("State",0);
								fieldController.Hide();
								fieldController.gameObject.SetActive(false);
								// `Invoke` finds the method by its name string, so renaming
								// `OpenThisDoor` would silently stop the door from opening.
								Invoke("OpenThisDoor",0.5f);
							}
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
	
	private void OpenThisDoor()
	{
		controller.OpenDoor();
		// `LastOpenedRoomID` is only raised, never lowered. `Room017State` is then set to 1 and
		// saved.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1)<17)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID",17);
		}
		PlayerPrefs.SetInt("Room017State",1);
		PlayerPrefs.Save();
	}
}
