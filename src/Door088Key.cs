/*
 * This runs two steps of the room. TakeKey, used with "StickItem", consumes the stick, turns off
 * this collider, and clicks the key's PickedItem 0.2 s later. OpenThisDoor, used with "Key",
 * consumes the key, opens the door and saves progress for room 89. Both steps need door state 0.
 */
using System;
using UnityEngine;

public class Door088Key : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject key;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TakeKey()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("StickItem"))
            {

                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                Invoke("Delay", 0.2f);
                // Turning off the collider prevents TakeKey from being triggered again through
                // this object.
                GetComponent<Collider>().enabled = false;
            }
        }
    }

    void Delay()
    {
        key.GetComponent<PickedItem>().Click();
    }

    /// <summary>
    /// This does not depend on the collider state set by TakeKey; it only checks the door state and
    /// the active item name.
    /// </summary>
    public void OpenThisDoor()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Key"))
            {

                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);

                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

                controller.OpenDoor();

                // The stored room only ever rises; a saved value of 89 or higher is left as it is.
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 89)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 89);
                }

                // Both keys are written before one Save call, so they persist together.
                PlayerPrefs.SetInt("Room089State", 1);
                PlayerPrefs.Save();

                enabled = false;
            }
        }
    }
}
