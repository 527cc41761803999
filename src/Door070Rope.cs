/*
 * Lets the player cut a rope, but only after the stick object's collider has been turned off.
 * Before that, each click only plays a different sound. Afterwards it fades the rope out over 0.5
 * seconds, deactivates it, moves the level-switch region, opens the door and saves progress for
 * room 71.
 */
using UnityEngine;

public class Door070Rope : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject stick;
    public GameObject switchLevelRegion;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void Rope()
    {
        // A disabled collider on the stick is the unlock signal. Door070Stick turns its own
        // collider off once the stone knocks it down.
        if (!stick.GetComponent<Collider>().enabled)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
            controller.tutorialAnimator.SetInteger("State", 0);
            // The door opens inside the callback, after the fade has finished and the rope is
            // hidden.
            LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() => {
                gameObject.SetActive(false);             
                OpenThisDoor();
            });
        }
        else
        {
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Camera.main.transform.position);
        }
    }

    /// <summary>
    /// Open this door level.
    /// </summary>
    private void OpenThisDoor()
    {
        // Next door
        switchLevelRegion.transform.localPosition = new Vector3(-0.36f, -0.8f, -3);
        
        // Open the Level
        controller.OpenDoor();

        // Save the Level State
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 71)
        {
            // The saved room ID only rises: a stored value below 71 becomes 71.
            PlayerPrefs.SetInt("LastOpenedRoomID", 71);
        }

        PlayerPrefs.SetInt("Room071State", 1);
        PlayerPrefs.Save();

        enabled = false;
    }
}
