/*
 * Turns a ceiling scrap piece into a control the player rotates by dragging, once the scrap item
 * has been placed. AddedScrap takes the held item and shows the scrap. Only then does ButtonDown
 * subscribe UpdateBtnPosition to the UI manager's per-frame input event; ButtonRelease and
 * OnDisable remove it again. While it is subscribed, the cursor drives the object's z rotation,
 * which is capped on one side. Turning it far enough the other way fades the scrap and chain,
 * hides this object, swaps the ceiling door sprite and reveals the stair item.
 */
using UnityEngine;

public class Door061Scrap : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;

    private bool isBtnActive;

    private GameManager gameManager;
    public RoomController controller;

    private bool isUsed;

    public GameObject scrap;

    public GameObject chain;
    public GameObject ceilingDoor;

    public GameObject stairItem;

    /// <summary>
    /// Gap between the rotation at press time and the cursor-derived value, so the piece turns
    /// relative to where it was grabbed instead of snapping to the cursor.
    /// </summary>
    private Vector3 offset = Vector3.zero;
	
	void Start()
	{
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable()
    {
        if (uiItem)
        {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }

        if (isBtnActive)
        {
            // The manager is only touched if it still exists, so teardown does not rely on it.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    {
        // Only the z component of the cursor-derived vector is applied; the current x and y
        // rotation are kept.
        Vector3 worldPos = CalculateNewPos ();
        worldPos.y = transform.eulerAngles.y;
        worldPos.x = transform.eulerAngles.x;
        transform.eulerAngles = worldPos;

        // Unity reports euler angles in 0–360, so a small backward turn reads as, say, 357. A z in
        // (7, 350] is clamped back to 7, so 12 becomes 7. A z between 350 and 355 is left alone.
        if (uiItem.transform.localEulerAngles.z <= 350)
        {
            if (uiItem.transform.localEulerAngles.z > 7)
            {
                uiItem.transform.localEulerAngles = new Vector3(0, 0, 7);
            }
        }
        else if (uiItem.transform.localEulerAngles.z >= 355)
        {
            // Any z from 355 to 360 completes the puzzle.
            if (uiItem.transform.localEulerAngles.z <= 360)
            {
                // Releasing first stops the per-frame calls before the fade starts, and disabling
                // the collider blocks a new press during the fade.
                ButtonRelease();
                GetComponent<Collider>().enabled = false;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Camera.main.transform.position);

                LeanTween.alpha(scrap, 0f, 0.5f);
                // Hiding, the sprite swap and the stair wait for the 0.5-second chain fade. State
                // 0 is set at once below; state 7 is set only when the fade ends.
                LeanTween.alpha(chain, 0f, 0.5f).setOnComplete(() =>
                {
                    gameObject.SetActive(false);
                    ceilingDoor.GetComponent<tk2dSprite>().SetSprite("door_2");
                    stairItem.SetActive(true);

                    controller.tutorialAnimator.SetInteger("State", 7);
                });

                controller.tutorialAnimator.SetInteger("State", 0);
            }
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector3 cursorPos = uiItem.Touch.position;

        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 worldPos = cam.ScreenToWorldPoint(new Vector3(cursorPos.z, cursorPos.x, cursorPos.y))/2f;

        worldPos += offset;

        return worldPos;
    }

    public void ButtonDown()
    {
        // Presses are ignored until AddedScrap has shown the scrap.
        if (scrap.activeSelf)
        {
            // The guard keeps the handler from being added twice if a press arrives while a drag
            // is already running.
            if (!isBtnActive)
            {
                tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
            }
            isBtnActive = true;

            // The offset must be zeroed before sampling, so btnPos is the raw cursor value that
            // the new offset is measured from.
            offset = Vector3.zero;

            Vector3 btnPos = CalculateNewPos();
            offset = transform.eulerAngles - btnPos;
        }
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }

    public void AddedScrap()
    {
        // Acts only while door state is 0 and the scrap is still hidden, so the item cannot be
        // placed twice.
        if (gameManager.GetDoorState() == 0 && !scrap.activeSelf)
        {
            PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
            if (activeItem != null)
            {
                if (activeItem.name.Equals("ScrapItem"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                    controller.tutorialAnimator.SetInteger("State", 6);
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    scrap.SetActive(true);
                }
            }
        }
    }
}
