/*
 * Breaks open the box when it is clicked with "AxeItem" held and the door state is 0, revealing
 * its cover and tools.
 */
using UnityEngine;

public class Door064Box : MonoBehaviour
{
	private GameManager gameManager;
    public RoomController controller;

    public GameObject boxCover;
    public GameObject tools;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void OpenBox()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.name.Equals("AxeItem"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    gameObject.GetComponent<tk2dSprite>().SetSprite("box_2");
                    boxCover.SetActive(true);
                    tools.SetActive(true);
                    // Turning off the collider and the component makes opening the box a one-time
                    // action.
                    GetComponent<Collider>().enabled = false;
                    this.enabled = false;
                }
            }
        }
    }
}
