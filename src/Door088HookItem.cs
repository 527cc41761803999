/*
 * When the door state is 0 and the active item is named "Tool", this enables the hook's PickedItem
 * and deselects the inventory without consuming the tool. About 0.2 s later it clicks that
 * PickedItem. It also disables itself, and Door088SlideChains waits for that before allowing its
 * drag.
 */
using System;
using UnityEngine;

public class Door088HookItem : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void RemoveHook()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Tool"))
            {
                gameObject.GetComponent<PickedItem>().enabled = true;

                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

                gameManager.GetInventoryController().DeselectAll();
                // Invoke is not cancelled by disabling the component, so Delay still runs after
                // the next line.
                Invoke("Delay", 0.2f);
                // Door088SlideChains.ButtonDown reads this enabled flag and only allows dragging
                // once it is false.
                enabled = false;
            }
        }
    }

    void Delay()
    {
        gameObject.GetComponent<PickedItem>().Click();
    }
}
