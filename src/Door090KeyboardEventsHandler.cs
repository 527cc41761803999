/*
 * Waits for a valid entry on the linked keyboard, then hides the wires, opens this room's door,
 * closes the keyboard and saves progress to PlayerPrefs. The handler is attached in OnEnable and
 * removed in OnDisable, so it only reacts while the component is enabled.
 */
using UnityEngine;

public class Door090KeyboardEventsHandler : MonoBehaviour {

    public KeyboardController keyboardController;
    GameManager gameManager;
    public GameObject wires;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
    void OnEnable()
    {
        if (keyboardController) {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }

    void OnDisable()
    {
        if (keyboardController)
        {            
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    public void ValidValueEntered()
    {    
        wires.SetActive(false);
        gameObject.GetComponent<RoomController>().OpenDoor();      
        keyboardController.ToggleKeyboard();
        
        // LastOpenedRoomID only ever rises here: a stored 95 stays 95, while a stored 90 or the
        // default 1 becomes 91.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 91)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 91);
        }
        //SAVE GAME!!!SAVE GAME!!!
        PlayerPrefs.SetInt("Room091State", 1);
        PlayerPrefs.Save();
    }
}
