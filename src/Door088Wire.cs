/*
 * When the door state is 0 and the active item is named "Tool", this consumes the tool and enables
 * the wire's PickedItem. About 0.2 s later it clicks that PickedItem, then disables itself so the
 * action runs once.
 */
using System;
using UnityEngine;

public class Door088Wire : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void RemoveWire()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Tool"))
            {
                // Unlike Door088HookItem, which only deselects the tool, this branch removes it
                // from inventory.
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<PickedItem>().enabled = true;

                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

                // Invoke still fires after the component is disabled on the next line.
                Invoke("Delay", 0.2f);
                enabled = false;
            }
        }
    }

    void Delay()
    {
        gameObject.GetComponent<PickedItem>().Click();
    }
}
