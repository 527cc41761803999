/*
 * A drag handle that only moves along x. On touch down it subscribes to tk2dUIManager's per-input
 * update and records the grab offset. Each update then follows the touch horizontally and clamps
 * at local x 1.5. Once the handle is dragged below local x 1, the drag ends, the handle slides to
 * local x 0 and the plenka item's collider is enabled. isBtnActive makes sure there is only one
 * subscription and lets OnDisable remove it.
 */
using UnityEngine;

public class Door087SlideBasket : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// This is true while UpdateBtnPosition is subscribed to OnInputUpdate.
    /// </summary>
    bool isBtnActive = false;
    /// <summary>
    /// The world gap between the handle and the touch at press time, so the handle does not jump to
    /// the finger.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject plenkaItem;

    private void Start()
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
            // This checks for an existing manager without creating one before unsubscribing.
            if (tk2dUIManager.Instance__NoCreate != null)
            {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition()
    { 
        Vector3 btnPos = CalculateNewPos();
        // Only x follows the finger; y and z are kept.
        btnPos.y = transform.position.y;
        btnPos.z = transform.position.z;
        transform.position = btnPos;

        // A drag to local x 1.7 is clamped to 1.5. A drag to 0.9 falls below 1 and finishes the
        // slide. Values from 1 to 1.5 are left as they are.
        if(transform.localPosition.x > 1.5f)
        {
            transform.localPosition = new Vector3(1.5f, transform.localPosition.y, transform.localPosition.z);
        }
        else if (transform.localPosition.x < 1f)
        {

            // Unsubscribes first so later input cannot move the handle during the tween.
            ButtonRelease();
            GetComponent<Collider>().enabled = false;

            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

            LeanTween.moveLocalX(gameObject, 0, .5f).setOnComplete(() => plenkaItem.GetComponent<Collider>().enabled = true);
            // Disabling runs OnDisable, which detaches the down and release handlers, so the
            // handle cannot be grabbed again.
            enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        // Z distance from camera (need to use this if you have 2d objects with different z values itn the same projection)
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the z distance from the camera to the handle, so the touch maps onto
        // the handle's plane.
        Vector3 pos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        pos.z = transform.position.z;
        pos += offset;
        return pos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        isBtnActive = true;
        // The offset is cleared first so CalculateNewPos returns the raw touch point. For example,
        // a handle at x 1.4 with the touch at 1.2 gives an offset of 0.2.
        offset = Vector3.zero;
        Vector3 pos = CalculateNewPos();
        offset = transform.position - pos;
    }

    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
