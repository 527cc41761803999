/*
 * Counts axe hits on a tree. The first two hits wobble it, and the third tips it over and hands
 * control to its Door044SlideTree.
 */
using UnityEngine;

public class Door044Tree : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;
	/// <summary>
	/// Public, so the number of wobbles already done can be set from outside.
	/// </summary>
	public int i;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HitTree()
	{
		if(enabled && gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.name.Equals("Axe"))
			{
				// The collider stays off while a tween runs, so that hits cannot stack.
				GetComponent<Collider>().enabled = false;

				// A hit with i at 0 or 1 only wobbles the tree; after the wobble i rises, so the
				// third hit takes the else branch.
				if(i < 2)
				{
					AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
					LeanTween.rotateZ(gameObject, 3, 0.1f).setOnComplete(()=>{
						LeanTween.rotateZ(gameObject, 0, 0.1f).setOnComplete(()=>{
							GetComponent<Collider>().enabled = true;
							i++;
						});
					});
				}
				else
				{
					controller.tutorialAnimator.SetInteger("State", 0);
					LeanTween.rotateZ(gameObject, 60, 0.5f).setOnComplete(()=>{
						AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
						controller.tutorialAnimator.SetInteger("State", 4);
						// The axe is deselected with state 5, sliding is switched on, and this
						// script turns off so that HitTree no longer acts.
						item.stateOnSelect = 5;
						item.Deselect();
						GetComponent<Collider>().enabled = true;
						gameObject.GetComponent<Door044SlideTree>().enabled = true;
						enabled = false;
					});
				}
			}
		}
	}
}
