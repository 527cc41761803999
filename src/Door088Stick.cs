/*
 * AddedHook accepts two items in turn. With "Hook" it consumes the item, shows the hook, enables
 * the wire's collider, sets the tool's stateOnSelect to 7 and moves the tutorial to state 2. With
 * "Wire" it consumes the item, moves the tutorial to state 6, shows the stick item and deactivates
 * this object. Both checks read the same item reference, and one name cannot match both, so at
 * most one branch runs per call.
 */
using System;
using UnityEngine;

public class Door088Stick : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject hook;
    public GameObject wire;
    public GameObject stickItem;
    public GameObject tool;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedHook()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Hook"))
            {

                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                hook.SetActive(true);

                // The wire can only be clicked once the hook has been attached here.
                wire.GetComponent<Collider>().enabled = true;

                tool.GetComponent<PickedItem>().stateOnSelect = 7;

                controller.tutorialAnimator.SetInteger("State", 2);
            }
            // This is a second independent if, not an else. It is still exclusive, because the
            // name was read from the item captured before the first branch.
            if (item != null && item.name.Equals("Wire"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                controller.tutorialAnimator.SetInteger("State", 6);

                stickItem.SetActive(true);

                // Deactivating the GameObject also stops its collider from taking further input.
                gameObject.SetActive(false);

                enabled = false;
            }
        }
    }
}
