/*
 * Acts as the drop zone for gear items while the door state is 0. Any active inventory item is
 * taken out of its cell, reparented under items, reset to scale 1 and placed here at z 9. Its
 * Click then runs with currentState set to 3, and the state is reset to 0 afterwards. After 0.1
 * seconds, Tutorial recomputes the hint.
 */
using UnityEngine;

public class Door071Items : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public Door071Handler handlerController;
    public GameObject items;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void AddedGear()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pickItem = gameManager.GetInventoryController().GetActiveItem();

            // Any item is accepted, not only gears; the gear scripts decide later whether the
            // placement is correct.
            if (pickItem != null)
            {
                // PickedItem
                pickItem.transform.parent = items.transform;
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(false);
                pickItem.transform.localScale = new Vector3(1, 1, 1);
                pickItem.transform.position = new Vector3(transform.position.x, transform.position.y,9);
                // State 3 is in force only for this Click call and is restored to 0 just after.
                pickItem.currentState = 3;
                pickItem.Click();               
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                pickItem.currentState = 0;
                // The delay gives the gears' own Update a chance to refresh isRight before
                // Tutorial reads it.
                Invoke("Delay", 0.1f);
            }
        }
    }

    void Delay()
    {
        handlerController.Tutorial();
    }
}
