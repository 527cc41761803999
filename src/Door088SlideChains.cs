/*
 * A vertical drag handle for the chains. It can only be grabbed after the hook's Door088HookItem
 * has been disabled. While held, the handle follows the touch in y and clamps at local y 1.27.
 * Once it is pulled below 1.23, the drag ends, the tutorial goes to state 0 and the stick drops to
 * local y -1.7. When the drop finishes, a sound plays, the tutorial moves to state 5 and the
 * stick's collider is enabled.
 */
using UnityEngine;

public class Door088SlideChains : tk2dUIBaseItemControl
{
    public tk2dUIManager uiManager;
    /// <summary>
    /// This is true while UpdateBtnPosition is subscribed; it prevents a second subscription.
    /// </summary>
    bool isBtnActive = false;
    /// <summary>
    /// The grab offset between the handle and the touch, set in ButtonDown.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject hook;
    public GameObject stick;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    private void OnDisable()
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
        // Only y follows the finger; x and z are kept.
        btnPos.x = transform.position.x;
        btnPos.z = transform.position.z;
        transform.position = btnPos;

        // The band is narrow: a pull to 1.30 is clamped to 1.27, a pull to 1.25 stays, and one to
        // 1.22 finishes the action.
        if (transform.localPosition.y > 1.27f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 1.27f, transform.localPosition.z);
        }
        else if (transform.localPosition.y < 1.23f)
        {
            // Unsubscribes before the stick tween so further input no longer moves the chains.
            ButtonRelease();
            GetComponent<Collider>().enabled = false;

            controller.tutorialAnimator.SetInteger("State", 0);

            // The stick's collider is enabled only when its fall ends, so it cannot be used
            // mid-drop.
            LeanTween.moveLocalY(stick, -1.7f, .5f).setOnComplete(() => {

                AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);

                controller.tutorialAnimator.SetInteger("State", 5);
                stick.GetComponent<Collider>().enabled = true;
            });
            // Disabling runs OnDisable, which detaches the down and release handlers for good.
            enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        // Z distance from camera (need to use this if you have 2d objects with different z values itn the same projection)
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the distance from the camera to the chains' z, so the touch lands on
        // their plane.
        Vector3 pos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        pos.z = transform.position.z;
        pos += offset;
        return pos;
    }

    public void ButtonDown()
    {
        // Until Door088HookItem.RemoveHook has disabled that component, a press does nothing and
        // no drag starts.
        if (!hook.GetComponent<Door088HookItem>().enabled)
        {

            if (!isBtnActive)
                tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
            isBtnActive = true;
            // The offset is cleared so CalculateNewPos returns the raw touch point, then set to
            // the handle minus that point.
            offset = Vector3.zero;
            Vector3 pos = CalculateNewPos();
            offset = transform.position - pos;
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
}
