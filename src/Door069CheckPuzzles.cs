/*
 * Finishes the room-69 puzzle. Check is called after a piece lands. When the renderers of the
 * first five puzzle objects are all enabled, it plays a sound and slides this object to local y
 * 6.5 over one second. Then it moves the level-switch region, opens the door and saves progress
 * for room 70.
 */
using UnityEngine;

public class Door069CheckPuzzles : MonoBehaviour
{
    public GameObject[] puzzles;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject switchLevelRegion;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Check()
    {
        // Only indices 0 to 4 are read, so puzzles must hold at least five entries. An enabled
        // renderer marks a placed piece; Door069MoveItem sets it.
        if (puzzles[0].GetComponent<Renderer>().enabled && puzzles[1].GetComponent<Renderer>().enabled && puzzles[2].GetComponent<Renderer>().enabled && puzzles[3].GetComponent<Renderer>().enabled && puzzles[4].GetComponent<Renderer>().enabled)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

            // The door opens in the tween's completion callback, one second after the last piece
            // rather than at once.
            LeanTween.moveLocalY(gameObject, 6.5f, 1).setOnComplete(() => {
                OpenThisDoor();
            });
        }
    }

    /// <summary>
    /// Open this door level.
    /// </summary>
    private void OpenThisDoor()
    {
        // Next door
        switchLevelRegion.transform.localPosition = new Vector3(-0.19f, 0, 0);
        
        // Open the Level
        controller.OpenDoor();

        // Save the Level State
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 70)
        {
            // Progress only moves forward: a stored value below 70 is raised to 70.
            PlayerPrefs.SetInt("LastOpenedRoomID", 70);
        }

        PlayerPrefs.SetInt("Room070State", 1);
        PlayerPrefs.Save();

        enabled = false;
    }
}
