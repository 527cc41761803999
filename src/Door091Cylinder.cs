/*
 * Oils one of two cylinders when it is clicked with the Oil item active while the door state is 0.
 * Oiling disables this cylinder's collider and swaps its sprite. The other cylinder and
 * Door091Hand read that disabled collider as the sign that this cylinder is done.
 */
using UnityEngine;

public class Door091Cylinder : MonoBehaviour {
    GameManager gameManager;
    public RoomController controller;
    public GameObject anotherCylinder;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
      
    }

    public void Cylinder()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null && activeItem.name.Equals("Oil"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                controller.tutorialAnimator.SetInteger("State", 10);
                GetComponent<Collider>().enabled = false;
                gameObject.GetComponent<tk2dSprite>().SetSprite("cylinder2");
                // Only the second cylinder to be oiled removes Oil from the inventory, so a single
                // Oil item serves both cylinders.
                if (!anotherCylinder.GetComponent<Collider>().enabled)
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 3);
                    enabled = false;
                }
            }
        }
    }
}
