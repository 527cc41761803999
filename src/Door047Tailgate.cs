/*
 * Hitting the tailgate with the stone item uses the stone up and reveals the hammer item, which
 * then becomes tappable.
 */
using UnityEngine;

public class Door047Tailgate : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;

	public GameObject hummerItem;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void HitTailgate()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if(item != null && item.name.Equals("StoneItem"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				// The stone is removed from the active inventory cell.
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);

				LeanTween.alpha(gameObject, 1f, 0.5f);
				LeanTween.alpha(hummerItem, 1f, 0.5f).setOnComplete(()=>{
					controller.tutorialAnimator.SetInteger("State", 5);
				});
				// The hammer can be tapped as soon as its fade starts; the tailgate's collider and
				// this script turn off, so the tailgate reacts only once.
				hummerItem.GetComponent<Collider>().enabled = true;
				GetComponent<Collider>().enabled = false;
				enabled = false;
			}
		}
	}
}
