/*
 * Lets the player drag a puzzle piece by touch. ButtonDown subscribes UpdateBtnPosition to the UI
 * manager's input updates and records the piece-to-touch offset. Each update follows the touch and
 * clamps the piece to a local box. Within 0.1 of puzzleItem it snaps: the target's renderer is
 * shown, this piece is hidden, and the checker tests completion. ButtonRelease and OnDisable
 * unsubscribe, and isBtnActive prevents a double subscription.
 */
using UnityEngine;

public class Door069MoveItem : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;	
	/// <summary>
	/// True exactly while UpdateBtnPosition is subscribed to OnInputUpdate.
	/// </summary>
	private bool isBtnActive = false;
    private bool isActiveTop = false;
    private bool isActiveBottom = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject puzzleItem;
    public Door069CheckPuzzles checkController;
    /// <summary>
    /// Captured on each press so the piece keeps its place relative to the finger instead of
    /// jumping under it.
    /// </summary>
    private Vector3 offset = Vector3.zero;

    void Start()
    {
        // Using Cache Game Manager every START event.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    new void OnEnable () {
			
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}
	
	new void OnDisable () {
			
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		
		// When the component is disabled mid-drag, the input-update handler is removed so it stops
		// moving a disabled piece; the manager is null-checked first.
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

    void UpdateBtnPosition()
    {
        Vector3 v = CalculateNewPos();
        v.z = transform.position.z;
        transform.position = v;

        // Local x is clamped to [-2.6, 2.6] and local y to [-3, 2.6]. For example, a drag to local
        // (3.1, -4) ends at (2.6, -3).
        if(transform.localPosition.x > 2.6f)
        {
            transform.localPosition = new Vector3(2.6f, transform.localPosition.y, transform.localPosition.z);
        }

        else if(transform.localPosition.x < -2.6f)
        {
            transform.localPosition = new Vector3(-2.6f, transform.localPosition.y, transform.localPosition.z);
        }

         if (transform.localPosition.y > 2.6f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 2.6f, transform.localPosition.z);
        }

        else if(transform.localPosition.y < -3f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -3f, transform.localPosition.z);
        }

        // Vector2.Distance ignores z, so only x/y alignment within 0.1 world units counts as
        // placed.
        if(Vector2.Distance(transform.position, puzzleItem.transform.position) < 0.1f)
        {
            // Releasing first removes the input-update subscription before the piece is
            // deactivated.
            ButtonRelease();
            AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
            puzzleItem.GetComponent<Renderer>().enabled = true;
            gameObject.SetActive(false);
            // Check runs after the target renderer is enabled, so this piece counts toward the
            // completion test.
            checkController.Check();
            enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the object's z distance from the UI camera, which maps the screen
        // point onto the object's plane.
        Vector3 v = cam.ScreenToWorldPoint(new Vector3 (touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        v.z = transform.position.z;
        v += offset;
        return v;
    }
	
	public void ButtonDown() {
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}

        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        isBtnActive = true;

        // Zeroing offset first makes v the raw touch point. Then offset = position - touch. For
        // example, an object at (1, 1) and a touch at (1.2, 0.8) give offset (-0.2, 0.2), and the
        // object stays put.
        offset = Vector3.zero;
        Vector3 v = CalculateNewPos();
        offset = transform.position - v;
    }
	
	public void ButtonRelease() {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
