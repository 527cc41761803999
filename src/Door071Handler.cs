/*
 * Drives a crank-and-gear puzzle. While the handle is pressed, Update turns it toward the pointer
 * and passes the rotation down the chain blue, yellow, green, red, then orange. Each gear turns
 * only if it and every gear before it report isRight. With all four in place, cranking the handle
 * toward a higher local z angle lowers the stair, and at local y -0.56 or below the door opens.
 * Tutorial picks a hint from gear placement and inventory contents, using cells fetched by tag 1.5
 * seconds after Start.
 */
using UnityEngine;

public class Door071Handler : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;
    private float angle;
    /// <summary>
    /// The handle's local z angle before this frame's rotation; it is compared afterwards to tell
    /// the turning direction.
    /// </summary>
    private float prePos;
    private Vector3 mousePosition;
    private bool isUsed;
    public GameObject orange;
    public GameObject stair;
    public GameObject switchLevelRegion;
    public Door071ItemGear blue;
    public Door071ItemGear yellow;
    public Door071ItemGear green;
    public Door071ItemGear red;
    public GameObject[] gears;
    /// <summary>
    /// CheckCells overwrites indices 0 to 2, so the array needs at least three slots; every entry
    /// is read by Tutorial.
    /// </summary>
    public InventoryCell[] cells;

	void Start ()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // The cells are replaced only 1.5 seconds after Start. A Tutorial call before then uses
        // the inspector-assigned cells.
        Invoke("CheckCells", 1.5f);
	}

    /// <summary>
    /// At 1.5 seconds check cell in inventory
    /// </summary>
    void CheckCells()
    {
        cells[0] = GameObject.FindGameObjectWithTag("Cell1").GetComponent<InventoryCell>();
        cells[1] = GameObject.FindGameObjectWithTag("Cell2").GetComponent<InventoryCell>();
        cells[2] = GameObject.FindGameObjectWithTag("Cell3").GetComponent<InventoryCell>();
    }
  
    public void OnDown()
    {
        isUsed = true;
        AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
    }

    public void OnRelease()
    {
        isUsed = false;
    }

	void Update ()
    {
	    if(isUsed)
        {
            prePos = transform.localEulerAngles.z;

            mousePosition = Input.mousePosition;
            // The result is later reduced to x/y by Vector2.Angle, so only its planar position
            // matters.
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

            // Vector2.Angle is unsigned (0 to 180), so the next line uses whether the pointer is
            // above or below to choose the sign.
            angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);

            // For example, a pointer straight above gives angle 90 and z 200; straight below also
            // gives angle 90 but z -90 + 110 = 20.
            transform.eulerAngles = new Vector3(0,0,(transform.position.y < mousePosition.y) ? angle + 110 : -angle + 110);

            // Neighbouring gears get opposite signs so they turn in opposite directions. A gear is
            // reached only when every earlier gear in the chain is placed.
            if (blue.isRight)
            {
                blue.transform.eulerAngles = new Vector3(0,0,-transform.eulerAngles.z);

                if (yellow.isRight)
                {
                    yellow.transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

                    if(green.isRight)
                    {
                        green.transform.eulerAngles = new Vector3(0, 0, -transform.eulerAngles.z);

                        if(red.isRight)
                        {
                            red.transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

                            // Move Gears
                            orange.transform.eulerAngles = new Vector3(0, 0, -transform.eulerAngles.z);

                            // localEulerAngles wraps within 0 to 360, so a frame that crosses 360
                            // back to 0 reads as decreasing and does not lower the stair.
                            // Otherwise the stair drops 1 unit per second of cranking, with z
                            // forced to -2.
                            if(prePos < transform.localEulerAngles.z)
                            {
                                stair.transform.localPosition = new Vector3(stair.transform.localPosition.x, stair.transform.localPosition.y - 1 * Time.deltaTime, -2);
                            }
                        }
                    }
                }
            }

            // Releasing clears isUsed, the disabled collider blocks new presses, and OpenThisDoor
            // disables Update, so this branch runs only once.
            if(stair.transform.localPosition.y <= -0.56f)
            {
                OnRelease();
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
                GetComponent<Collider>().enabled = false;
                OpenThisDoor();
            }
        }
	}

    /// <summary>
    /// Open this door level.
    /// </summary>
    private void OpenThisDoor()
    {
        // Next door
        switchLevelRegion.transform.localPosition = new Vector3(0, 0, -4);

        // Open the Level
        controller.OpenDoor();

        // Save the Level State
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 72)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 72);
        }

        PlayerPrefs.SetInt("Room072State", 1);
        PlayerPrefs.Save();

        enabled = false;
    }

    /// <summary>
    /// Loops over the first four gear slots. If an unplaced item sits within 0.1 of another
    /// colour's slot, it sets that slot's hint (blue 4, yellow 6, green 8, red 10) and stops.
    /// Otherwise it shows progress: 5, 7 and 9 as blue, yellow and green are placed in order, 1
    /// when all are placed, and 2 when blue is not placed. For example, blue placed, yellow not and
    /// nothing misplaced gives 5.
    /// </summary>
    public void Tutorial()
    {
        for (int i = 0; i < 4; i++)
        {
            if (!blue.isRight && Vector2.Distance(blue.transform.position, gears[i].transform.position) < 0.1f)
            {
                if (gears[i].name.Equals("YellowGear"))
                {
                    controller.tutorialAnimator.SetInteger("State", 6);
                    break;
                }

                if (gears[i].name.Equals("GreenGear"))
                {
                    controller.tutorialAnimator.SetInteger("State", 8);
                    break;
                }

                if (gears[i].name.Equals("RedGear"))
                {
                    controller.tutorialAnimator.SetInteger("State", 10);
                    break;
                }
            }

                else if (!yellow.isRight && Vector2.Distance(yellow.transform.position, gears[i].transform.position) < 0.1f)
                {
                    if (gears[i].name.Equals("BlueGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 4);
                        break;
                    }

                    if (gears[i].name.Equals("GreenGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 8);
                        break;
                    }

                    if (gears[i].name.Equals("RedGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 10);
                        break;
                    }
                }

                else if (!green.isRight && Vector2.Distance(green.transform.position, gears[i].transform.position) < 0.1f)
                {
                    if (gears[i].name.Equals("BlueGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 4);
                        break;
                    }

                    if (gears[i].name.Equals("YellowGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 6);
                        break;
                    }

                    if (gears[i].name.Equals("RedGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 10);
                        break;
                    }
                }

                else if (!red.isRight && Vector2.Distance(red.transform.position, gears[i].transform.position) < 0.1f)
                {
                    if (gears[i].name.Equals("BlueGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 4);
                        break;
                    }

                    if (gears[i].name.Equals("YellowGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 6);
                        break;
                    }

                    if (gears[i].name.Equals("GreenGear"))
                    {
                        controller.tutorialAnimator.SetInteger("State", 8);
                        break;
                    }
                }
            else
            {
                if (blue.isRight)
                {
                    controller.tutorialAnimator.SetInteger("State", 5);

                    if (yellow.isRight)
                    {
                        controller.tutorialAnimator.SetInteger("State", 7);

                        if (green.isRight)
                        {
                            controller.tutorialAnimator.SetInteger("State", 9);

                            if (red.isRight)
                            {
                                controller.tutorialAnimator.SetInteger("State", 1);
                            }
                        }
                    }
                }
                else
                {
                    controller.tutorialAnimator.SetInteger("State", 2);
                }
            }
        }

        // This runs after the gear hints and can override them. Any non-empty cell at world x 0
        // sets 11, and any at x above 0 sets 12; a later cell can overwrite an earlier cell's
        // value.
        foreach (InventoryCell c in cells)
        {
            if (!c.IsCellEmpty())
            {
                if (c.transform.position.x == 0)
                {
                    controller.tutorialAnimator.SetInteger("State", 11);
                }

                if (c.transform.position.x > 0)
                {
                    controller.tutorialAnimator.SetInteger("State", 12);
                }
            }
        }
    }
}
