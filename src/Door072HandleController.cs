/*
 * Checks every frame whether the tilted handle has come within 0.2 of this slot, comparing local
 * positions. If so, it freezes the handle by disabling its tilt script and collider, making its
 * body Static and snapping it to local (0, 0, -1). It then opens the door once and saves progress
 * for room 73.
 */
using UnityEngine;

public class Door072HandleController : MonoBehaviour
{
    public GameObject handle;
    private GameManager gameManager;
    public RoomController controller;
    private bool isActive;

    void Start()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void Update ()
    {
        if(Vector2.Distance(transform.localPosition, handle.transform.localPosition) < 0.2f)
        {
            handle.GetComponent<Door072DragRigidBody2D>().enabled = false;
            handle.GetComponent<Collider2D>().enabled = false;
            handle.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            // For example, a handle resting at local (0.1, -0.1) ends at exactly (0, 0, -1).
            handle.transform.localPosition = new Vector3(0, 0, -1);
            // isActive keeps OpenThisDoor to a single call, and OpenThisDoor also disables this
            // component so Update stops.
            if(!isActive)
            {
                isActive = true;
                OpenThisDoor();
            }
        }
	}

    /// <summary>
    /// Open this door level.
    /// </summary>
    private void OpenThisDoor()
    {
        // Open the Level
        controller.OpenDoor();

        // Save the Level State
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 73)
        {
            // The saved room ID only rises: a stored value below 73 becomes 73.
            PlayerPrefs.SetInt("LastOpenedRoomID", 73);
        }

        PlayerPrefs.SetInt("Room073State", 1);
        PlayerPrefs.Save();

        enabled = false;
    }
}
