/*
 * Lets the player drag a wire from this object to a target once the lamp stage is done and the
 * power is off. OnDown shows wire1 and sets isUsed if a "Cabel" item is held and the switcher is
 * inactive. Update then aims and stretches wire1 toward the cursor every frame. When dot comes
 * within 0.5 units of red, it ends the drag, clears the inventory and shows the connected cable
 * sprite. OnRelease hides the wire if the drag ends early.
 */
using UnityEngine;

public class Door062Cabel : MonoBehaviour
{
    public GameObject wire1;

    public GameObject red;

    public GameObject dot;

	private GameManager gameManager;
	public RoomController controller;

    private float angle;
    private Vector3 mousePosition;

    private bool isUsed;

    public Door062Switcher switcher;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OnDown()
    {
        if (gameManager.GetDoorState() == 0)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.name.Equals("Cabel"))
                {
                    // Nothing happens while the switcher is on.
                    if (!switcher.isActive)
                    {
                        GetComponent<Renderer>().enabled = false;
                        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                        activeItem.Deselect();

                        // The drag only starts once the Door062Lamp on this object is disabled.
                        // ClickLamp does that when it hands control to this component.
                        if (!gameObject.GetComponent<Door062Lamp>().enabled)
                        {                            
                            controller.tutorialAnimator.SetInteger("State", 7);
                            wire1.SetActive(true);
                            isUsed = true;
                        }
                    }
                }
            }
        }
    }

    public void OnRelease()
    {
        if (isUsed)
        {
            wire1.SetActive(false);
            isUsed = false;
            // The hint is changed only when the sprite is not already id 6.
            if (gameObject.GetComponent<tk2dSprite>().spriteId != 6)
            {
                controller.tutorialAnimator.SetInteger("State", 4);
            }
        }
    }

    void Update()
    {        
        if (isUsed)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

            // Vector2.Angle is unsigned (0–180). The sign is chosen by whether the cursor is above
            // the wire's origin, and 90 degrees is added to line up the sprite.
            angle = Vector2.Angle(Vector2.right, mousePosition - wire1.transform.position);
            wire1.transform.eulerAngles = new Vector3(0, 0, wire1.transform.position.y < mousePosition.y ? angle + 90f : -angle + 90f);

            float d = Vector2.Distance(mousePosition, wire1.transform.position);
            // Setting the y scale to the cursor distance makes the wire reach the cursor; a cursor
            // 2.5 units away gives a y scale of 2.5.
            wire1.transform.localScale = new Vector3(1, d, 1);

            if (Vector2.Distance(dot.transform.position, red.transform.position) < 0.5f)
            {
                // OnRelease runs first, so isUsed becomes false and this block fires only once.
                OnRelease();

                gameManager.GetInventoryController().CleanUp();
                controller.tutorialAnimator.SetInteger("State", 2);
                GetComponent<Collider>().enabled = false;
                gameObject.GetComponent<tk2dSprite>().SetSprite("cabel_1");
                gameObject.GetComponent<Renderer>().enabled = true;

                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);
            }
        }
    }
}
