/*
 * Runs a staged puzzle on the hand. Each click checks the active inventory item: first the hand
 * item, then screws, then the tool, and finally a bare click once both cylinders are oiled. The
 * counter i tracks progress. Each screw adds one, and the tool needs i of at least 2 and adds one
 * more. The last step needs at least 3. Each stage enables the colliders for the next pieces and
 * sets a tutorial animator state.
 */
using UnityEngine;

public class Door091Hand : MonoBehaviour {
    GameManager gameManager;
    public RoomController controller;
    int i;
    public GameObject[] cylinders, screwItems;
    public GameObject door, tool, oil;
    public InventoryCell[] cells;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // The inventory cells are fetched by tag 1.5 seconds after Start. The cells array must
        // already have at least three slots for these assignments.
        Invoke("CheckCells", 1.5f);
    }

    void CheckCells()
    {
        cells[0] =  GameObject.FindGameObjectWithTag("Cell1").GetComponent<InventoryCell>();
        cells[1] =  GameObject.FindGameObjectWithTag("Cell2").GetComponent<InventoryCell>();
        cells[2] =  GameObject.FindGameObjectWithTag("Cell3").GetComponent<InventoryCell>();
    }

    public void Hand()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.name.Equals("HandItem"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                GetComponent<Renderer>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 4);
                foreach (GameObject item in screwItems)
                {
                    item.GetComponent<Collider>().enabled = true;
                }
            }
            else if (GetComponent<Renderer>().enabled && activeItem != null && activeItem.name.Equals("Screw"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                if (screwItems[1] != null && screwItems[1].activeSelf)
                {
                    controller.tutorialAnimator.SetInteger("State", 5);
                }
                else
                {
                    controller.tutorialAnimator.SetInteger("State", 4);
                }
                i++;
                // Two screws take i from 0 to 2. That unlocks the tool, and state 7 replaces
                // whatever state the screw step just set.
                if (i >= 2)
                {
                    tool.GetComponent<Collider>().enabled = true;
                    controller.tutorialAnimator.SetInteger("State", 7);
                }
            }
            else if (activeItem != null && activeItem.name.Equals("Tool") && i >= 2)
            {
                controller.tutorialAnimator.SetInteger("State", 8);
                i++;
                
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                oil.GetComponent<Collider>().enabled = true;
            }
            else if (i >= 3 && ! cylinders[0].GetComponent<Collider>().enabled && !cylinders[1].GetComponent<Collider>().enabled)
            {
                // Runs when no earlier branch matched, i is at least 3 and both cylinder colliders
                // are off. The door appears and the hand stops responding.
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 11);
                door.SetActive(true);
                GetComponent<Collider>().enabled = false;
                enabled = false;
            }
        }
        // Runs on every click, whatever the door state, and can overwrite the tutorial state. A
        // filled cell at world x 0 sets 6, and one right of 0 sets 2. The last cell checked wins.
        foreach (var cell in cells)
        {
            if (!cell.IsCellEmpty())
            {
                if (cell.transform.position.x == 0)
                {
                    controller.tutorialAnimator.SetInteger("State", 6);
                }
                if (cell.transform.position.x > 0)
                {
                    controller.tutorialAnimator.SetInteger("State", 2);
                }
            }
        }
    }
}
