/*
 * Lets the player push a bush aside by dragging it horizontally. ButtonDown subscribes
 * UpdateBtnPosition to input updates and records the touch offset. The bush follows the touch in x
 * only, capped at local x 2.5. Once it reaches local x 0 or less, it slides to -3 over 0.5 seconds
 * and then enables the stick's collider so the stick can be used. The press/release wiring matches
 * the puzzle drag, with isBtnActive preventing a double subscription.
 */
using UnityEngine;

public class Door070Bush : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;	
	private bool isBtnActive = false;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject stickItem;
    private Vector3 offset = Vector3.zero;
    
    new void Start()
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
        // Keeping y and z fixed means only x tracks the finger.
        v.y = transform.position.y;
        v.z = transform.position.z;
        transform.position = v;

        // Only the right edge is clamped; moving left to 0 triggers the reveal instead of stopping
        // the bush.
        if(transform.localPosition.x > 2.5f)
        {
            transform.localPosition = new Vector3(2.5f, transform.localPosition.y, transform.localPosition.z);
        }

        else if(transform.localPosition.x <= 0)
        {
            // The tutorial hint is cleared during the slide and set to 2 once the stick is
            // available.
            controller.tutorialAnimator.SetInteger("State", 0);

            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalX(gameObject, -3, 0.5f).setOnComplete(() => {
                controller.tutorialAnimator.SetInteger("State", 2);
                stickItem.GetComponent<Collider>().enabled = true;
            });

            // Setting enabled to false invokes OnDisable, which drops the input-update
            // subscription and the press/release handlers, ending the drag.
            GetComponent<Collider>().enabled = false;
            enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 v = cam.ScreenToWorldPoint(new Vector3 (touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));
        v.z = transform.position.z;
        v += offset;
        return v;
    }
	
	public void ButtonDown() {
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}

        isBtnActive = true;

        offset = Vector3.zero;

        Vector3 v = CalculateNewPos();
        // The offset keeps the bush where it was on press instead of snapping its centre to the
        // touch.
        offset = transform.position - v;
    }
	
	public void ButtonRelease() {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
