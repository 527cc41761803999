/*
 * A screw slot worked in two steps, and only while the door state is 0. If ScrewItem is active and
 * the screw is hidden, the item is consumed, the screw shown, the next colliders enabled and the
 * tutorial set to anim. If KeyItem is active and the screw is shown, its collider is turned off,
 * the key deselected, the controller asked to re-check, and this component disables itself.
 */
using UnityEngine;

public class Door073Screw : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;
	public GameObject[] nextCollider;

	public Door073ScrewController screwController;
	public int anim;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void Screw()
	{
		if (gameManager.GetDoorState () == 0) 
		{
			PickedItem activeItem = gameManager.GetInventoryController ().GetActiveItem ();
			if (activeItem != null && activeItem.name.Equals ("ScrewItem")&&GetComponent<Renderer> ().enabled==false) 
			{
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				GetComponent<Renderer> ().enabled = true;
				// Index 0 is read without a length check, so a non-null array needs at least one
				// element; a second element is enabled only if present.
				if(nextCollider!=null)
				{
					nextCollider[0].GetComponent<Collider>().enabled=true;
					if(nextCollider.Length>1)
					{
						nextCollider[1].GetComponent<Collider>().enabled=true;
					}
				}
				controller.tutorialAnimator.SetInteger("State",anim);
			}
			else if(activeItem != null && activeItem.name.Equals ("KeyItem")&&GetComponent<Renderer> ().enabled == true)
			{
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Camera.main.transform.position);
				// A disabled collider is exactly what Door073ScrewController.CheckScrew reads to
				// count this screw as tightened.
				GetComponent<Collider>().enabled=false;
				activeItem.Deselect();
				screwController.CheckScrew();
				enabled=false;
			}

		}	
	}
}
