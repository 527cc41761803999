/*
 * Waits for the keyboard's valid-value event, then hides the light, opens the door through the
 * RoomController on this same GameObject, closes the keyboard and stores progress. The handler is
 * subscribed only while this component is enabled.
 */
using UnityEngine;

public class Door087KeyboardEventsHandler : MonoBehaviour
{
    public KeyboardController keyboardController;
    private GameManager gameManager;
    public GameObject light;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    private void OnDisable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    public void ValidValueEntered()
    {

        light.SetActive(false);
        // This requires a RoomController on this GameObject; the keyboard field alone is not
        // enough.
        gameObject.GetComponent<RoomController>().OpenDoor();
        keyboardController.ToggleKeyboard();

        // The stored room only ever rises. With 95 saved it stays 95; with 87 saved it becomes 88.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 88)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 88);
        }

        PlayerPrefs.SetInt("Room088State", 1);
        PlayerPrefs.Save();
    }
}
