/*
 * Runs a two-step puzzle on a can, and it only responds while the game's door state is 0; the
 * active inventory item decides the step. Using "CanItem" shows this can and activates the knife
 * object. Using "Knife" swaps the sprite, fades the smoke in and then the bear out, and only after
 * both tweens finish opens the door and saves progress. The game manager is looked up by tag in
 * Start, so ClickCan needs Start to have run first.
 */
using UnityEngine;

public class Door068Can : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    public GameObject smoke;
    public GameObject bear;
    public GameObject knife;
    public GameObject switchLevelRegion;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void ClickCan()
    {
        // Any door state other than 0 ignores the click entirely.
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem pickItem = gameManager.GetInventoryController().GetActiveItem();
            // With no item selected, the click does nothing.
            if (pickItem != null)
            {
                // Can
                if (pickItem.name.Equals("CanItem"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 1);
                    GetComponent<Renderer>().enabled = true;
                    knife.SetActive(true);
                }

                // Knife
                else if (pickItem.name.Equals("Knife"))
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    GetComponent<tk2dSprite>().SetSprite("can2");
                    controller.tutorialAnimator.SetInteger("State", 0);
                    // The nested completion callbacks fix the order: smoke alpha goes to 1 over 1
                    // second, then bear alpha goes to 0 over 0.5 seconds, so the door opens about
                    // 1.5 seconds after the click.
                    LeanTween.alpha(smoke, 1, 1).setOnComplete(() => {
                        LeanTween.alpha(bear, 0, 0.5f).setOnComplete(() => {
                            OpenThisDoor();
                        });
                    });
                }
            }
        }
    }

    /// <summary>
    /// Open this door level.
    /// </summary>
    private void OpenThisDoor()
    {
        // Next door
        switchLevelRegion.transform.localPosition = Vector3.zero;
        // Open the Level
        controller.OpenDoor();
        // Save the Level State
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 69)
        {
            // The saved room ID only increases: a stored 72 stays 72, while a stored 68, or the
            // default 1 when nothing is saved, becomes 69.
            PlayerPrefs.SetInt("LastOpenedRoomID", 69);
        }
        PlayerPrefs.SetInt("Room069State", 1);
        PlayerPrefs.Save();
        // Disabling the component stops Unity callbacks on it, but ClickCan can still be called
        // directly.
        enabled = false;
    }

    /// <summary>
    /// Bear Roar
    /// </summary>
    public void BearRoar()
    {
        // Plays the roar at the main camera's position, so its volume does not depend on where the
        // bear sits in the scene.
        AudioSource.PlayClipAtPoint(gameManager.sndRoar, Camera.main.transform.position);
    }
}
