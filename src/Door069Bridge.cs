/*
 * Counts boards laid on a bridge. Each click with "Board" active while the door state is 0
 * consumes the board and increments a counter. On the fifth board the puzzle object slides to
 * local y 0.25 over one second and beeps on arrival, and the bridge stops taking clicks.
 */
using UnityEngine;

public class Door069Bridge : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    /// <summary>
    /// Boards placed so far. It is held only in memory and starts at 0 each time the object loads.
    /// </summary>
    private int i = 0;
    public GameObject puzzle;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void ClickBridge()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pickItem = gameManager.GetInventoryController().GetActiveItem();
            if (pickItem != null)
            {
                // Board
                if (pickItem.name.Equals("Board"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    i++;

                    // The counter starts at 0, so the fifth board makes i equal to 5 and triggers
                    // this block.
                    if (i >= 5)
                    {
                        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                        LeanTween.moveLocalY(puzzle, 0.25f, 1).setOnComplete(() => {
                            AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);
                        });
                        // Turning off the collider is what blocks further clicks, because enabled
                        // = false alone does not stop ClickBridge from being called.
                        gameObject.GetComponent<Collider>().enabled = false;
                        enabled = false;
                    }                       
                }
            }
        }
    }
}
