/*
 * One of the boards over the door. While the door state is 0, using the StickFullItem on it slides
 * the board down and fades it out. When the slide ends, the board is hidden and Door032controller
 * recounts the boards.
 */
using UnityEngine;

public class Door032Board : MonoBehaviour
{
	public RoomController controller;

	private GameManager gameManager;

	public Door032controller doorController;

	void Start()
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void DeleteBoard()
	{
		if(gameManager.GetDoorState()==0)
		{
			// The stick is not removed from the inventory here, so it can be used on each board in
			// turn.
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();	
			if(item!=null&&item.name.Equals ("StickFullItem"))
			{
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
				LeanTween.moveLocalY(gameObject,-1.5f,0.5f).setOnComplete(()=>
				{
					// The board must be deactivated before CheckBoard runs, because CheckBoard
					// counts the remaining boards through activeSelf.
					gameObject.SetActive(false);
					doorController.CheckBoard();
				});
				LeanTween.alpha(gameObject,0,0.4f);
				this.enabled=false;


			}
		}
	}
}
