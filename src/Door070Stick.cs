/*
 * Runs two item steps on the stick while the door state is 0. Using "StickItem" shows the stick
 * and enables the stone's collider. Using "Stone" then drops the stick to local y -1.2 over 0.1
 * seconds. On arrival it disables the stick's collider and this component, which Door070Rope reads
 * as the signal to unlock.
 */
using UnityEngine;

public class Door070Stick : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject stone;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void AddedStick()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pickItem = gameManager.GetInventoryController().GetActiveItem();
            if (pickItem != null)
            {
                // StickItem
                if (pickItem.name.Equals("StickItem"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 5);
                    GetComponent<Renderer>().enabled = true;
                    stone.GetComponent<Collider>().enabled = true;
                }

                // Stone
                else if (pickItem.name.Equals("Stone"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    // The collider is disabled only when the tween completes, so the rope stays
                    // locked during the 0.1-second move.
                    LeanTween.moveLocalY(gameObject, -1.2f, 0.1f).setOnComplete(() => {
                        GetComponent<Collider>().enabled = false;
                        enabled = false;
                    });
                    // This hint is set immediately, before the tween finishes.
                    controller.tutorialAnimator.SetInteger("State", 7);
                }
            }
        }
    }    
}
