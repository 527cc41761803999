/*
 * Places the held stool item and makes the scrap item clickable as the next step.
 */
using UnityEngine;

public class Door061Stool : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;
    public GameObject scrapItem;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();        
    }
	
    public void AddedStool()
    {
        // Needs door state 0 and an active inventory item named "StoolItem"; with any other item,
        // or none, nothing happens.
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.name.Equals("StoolItem"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 4);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    // Enabling the scrap item's collider is what lets the player reach it next.
                    scrapItem.GetComponent<Collider>().enabled = true;

                    GetComponent<Renderer>().enabled = true;

                    // Turning off this collider removes the click target, so the stool is not
                    // placed a second time.
                    GetComponent<Collider>().enabled = false;
                    this.enabled = false;
                }
            }
        }
    }
}
