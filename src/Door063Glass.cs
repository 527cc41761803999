/*
 * Fills the glass when it is clicked while the "Water" item is held and the door state is 0.
 */
using UnityEngine;

public class Door063Glass : MonoBehaviour
{
	private GameManager gameManager;
    public RoomController controller;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void PressGlass()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.name.Equals("Water"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("glass_full");
                    // Enabling the PickedItem component on this object lets the full glass be
                    // taken as an item; this component then turns itself off.
                    gameObject.GetComponent<PickedItem>().enabled = true;
                    this.enabled = false;
                }
            }
        }
    }
}
