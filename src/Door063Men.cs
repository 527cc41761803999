/*
 * Gives the man the glass of water; in return the map appears and the dialog is hidden.
 */
using UnityEngine;

public class Door063Men : MonoBehaviour
{
    private GameManager gameManager;

    public RoomController controller;

    public GameObject map;
    public GameObject dialog;	
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void TakeWater()
    {
        // Requires door state 0 and an active item named "Glass"; other items are ignored.
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.name.Equals("Glass"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndMenHmm, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("2");
                    controller.tutorialAnimator.SetInteger("State", 6);
                    map.SetActive(true);
                    dialog.SetActive(false);
                    // Disabling the collider makes the handover happen only once.
                    GetComponent<Collider>().enabled = false;
                }
            }
        }
    }
}
