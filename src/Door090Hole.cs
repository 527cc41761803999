/*
 * CrashWall works as a two-tap step. With "Hummer" active, the item is consumed and the hole's
 * renderer is shown. On a later tap with any other item or none, while the renderer is visible,
 * the wires are shown and this collider and component are switched off. The renderer's enabled
 * state is what marks the wall as broken.
 */
using UnityEngine;

public class Door090Hole : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject wires;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CrashWall()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Hummer"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                GetComponent<Renderer>().enabled = true;
            }
            else if (GetComponent<Renderer>().enabled)
            {
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                wires.SetActive(true);
                GetComponent<Collider>().enabled = false;
                enabled = false;
            }
        }
    }
}
