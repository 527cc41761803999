/*
 * Makes the object a horizontal drag slider driven by a tk2d UI item. `ButtonDown` records how far
 * the touch is from the object and hooks `UpdateBtnPosition` onto the UI manager's per-input
 * update, and `ButtonRelease` and `OnDisable` unhook it. During a drag only x follows the touch,
 * held at a ceiling of local x 0.85. At local x 0.75 or below, the slider slides to -0.9, and when
 * that finishes the tutorial moves to state 2 and `handler`'s collider is turned on.
 */
using UnityEngine;

public class Door017Battary : tk2dUIBaseItemControl
{
    private Vector3 offset = Vector3.zero;
	public tk2dUIManager uiManager;
    /// <summary>
    /// Keeps track of whether `UpdateBtnPosition` is hooked, so a second down event never
    /// subscribes it twice.
    /// </summary>
    private bool isBtnActive = false;

    private GameManager gameManager;
	public RoomController controller;
	public GameObject handler;
	
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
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
            // If OnDisable is called when this is being dragged, release the status of this button and unhook events.
            if (tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;

            isBtnActive = false;
        }
    }
	
	void UpdateBtnPosition()
	{
		
		Vector3 netVector = CalculateNewPos();
		// Keeping y and z from the current transform means the touch moves the slider only
		// sideways.
		netVector.y = this.transform.position.y;
		netVector.z = this.transform.position.z;
		transform.position = netVector;	
		
		// The ceiling also sets local y to -1.67 and, because a `Vector2` is assigned, local z to
		// 0.
		if (uiItem.transform.localPosition.x >0.85f)
		{
			uiItem.transform.localPosition = new Vector2(0.85f,-1.67f);
		}
		
		
		// From the 0.85 ceiling, the slider must be dragged 0.1 to the left. For example, 0.8 does
		// nothing and 0.75 triggers.
		if (uiItem.transform.localPosition.x <= 0.75f)
		{
			
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			controller.tutorialAnimator.SetInteger("State",0);
			LeanTween.moveLocalX(this.gameObject,-0.9f,0.5f).setOnComplete(()=>{
				controller.tutorialAnimator.SetInteger("State",2);
				handler.GetComponent<Collider>().enabled=true;
			});
			// Disabling runs `OnDisable`, which unhooks the update because a drag is active, so
			// the slide cannot trigger twice.
			this.enabled = false;
		}
	}
	
    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;

        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);

        // Using the camera-to-object z distance as depth projects the touch onto the object's
        // plane before z is forced back to the object's z.
        Vector3 rawOffset = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        rawOffset.z = transform.position.z;
        rawOffset += offset;

        return rawOffset;
    }
    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
        // The offset is cleared so that `CalculateNewPos` returns the raw touch point. Storing
        // position minus touch keeps the grab point under the finger. For example, an object at x
        // 0.85 touched at 0.7 gets an offset of 0.15.
        offset = Vector3.zero;
		
		Vector3 netVector = CalculateNewPos();
		offset = transform.position-netVector;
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
