/*
 * Toggles the room's power on each Switch call and picks tutorial hints from the state of the
 * lamp, box, knife and cable. The counter i alternates between 1 (switch off) and 2 (switch on),
 * and isActive mirrors the result. Door062Cabel and Door062Lamp read isActive and refuse to act
 * while the power is on. Switching on while the lamp sprite id is 6 turns the red indicator green,
 * locks the switch and opens the way to room 63 one second later.
 */
using UnityEngine;

public class Door062Switcher : MonoBehaviour
{
    public GameObject light;
    public GameObject sparkle;
    public GameObject lamp;
    public GameObject red;

    public GameObject box;
    public GameObject knife;
    public GameObject cable;

    public bool isActive = false;

    public RoomController controller;

	private GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    /// <summary>
    /// A value of 1 means the next call runs the off branch; 2 means it runs the on branch.
    /// </summary>
    private int i = 1;

    public void Switch()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);

        switch (i)
        {
            // выключение
            case 1:

                // If the lamp is hidden, only the hint changes.
                if (!lamp.GetComponent<Renderer>().enabled)
                {
                    controller.tutorialAnimator.SetInteger("State", 4);
                }
                else
                {
                    // Sprite id 5 hides the sparkle, and a cable y scale of exactly 1 selects hint
                    // 6 (anything else gives 4). Any other sprite hides the light.
                    if (lamp.GetComponent<tk2dSprite>().spriteId == 5)
                    {
                        sparkle.SetActive(false);
                        if (cable.transform.localScale.y == 1)
                        {
                            controller.tutorialAnimator.SetInteger("State", 6);
                        }
                        else
                        {
                            controller.tutorialAnimator.SetInteger("State", 4);
                        }
                    }
                    else
                    {
                        light.SetActive(false);
                        // With the box gone, the knife's y scale picks the hint: exactly 1 gives
                        // 3, anything else gives 4. With the box still shown, the hint is 1.
                        if (!box.activeSelf)
                        {
                            if (knife.transform.localScale.y == 1)
                            {
                                controller.tutorialAnimator.SetInteger("State", 3);
                            }
                            else
                            {
                                if (knife.transform.localScale.y != 1)
                                {
                                    controller.tutorialAnimator.SetInteger("State", 4);
                                }
                            }
                        }
                        else
                        {
                            controller.tutorialAnimator.SetInteger("State", 1);
                        }
                    }
                }
                isActive = false;
                // i becomes 2, so the next call switches the power on.
                i++;
                break;

            // включение
            case 2:

                if (!lamp.GetComponent<Renderer>().enabled)
                {
                    controller.tutorialAnimator.SetInteger("State", 2);
                }
                else
                {
                    if (lamp.GetComponent<tk2dSprite>().spriteId == 5)
                    {
                        sparkle.SetActive(true);
                        controller.tutorialAnimator.SetInteger("State", 2);
                    }
                    else if (lamp.GetComponent<tk2dSprite>().spriteId == 6)
                    {
                        // Locking the collider stops further switching, and the door opens after a
                        // one-second delay. The code after the switch still runs, so isActive
                        // becomes true and i resets to 1.
                        red.GetComponent<tk2dSprite>().SetSprite("green");
                        GetComponent<Collider>().enabled = false;
                        controller.tutorialAnimator.SetInteger("State", 0);
                        Invoke("OpenThisDoor", 1f);
                        this.enabled = false;
                    }
                    else
                    {
                        light.SetActive(true);
                        controller.tutorialAnimator.SetInteger("State", 2);
                    }                    
                }
                isActive = true;
                i = 1;
                break;
        }
    }

    void OpenThisDoor()
    {
        controller.OpenDoor();

        // Same rule as the other rooms: a stored value below 63 is raised to 63, and a higher
        // value is kept.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 63)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 63);
        }
        PlayerPrefs.SetInt("Room063State", 1);
        PlayerPrefs.Save();
    }
}
