/*
 * Lets the player pull an object straight down to release a stair and open the way to room 62.
 * ButtonDown subscribes UpdateBtnPosition to the UI manager's input event and records a grab
 * offset. Each update moves the object vertically under the cursor and caps it at local y 1.07.
 * Once it drops below 0.9, the object swaps in the stair, disables itself and schedules
 * OpenThisDoor one second later. OpenThisDoor opens the room's door and stores progress in
 * PlayerPrefs.
 */
using UnityEngine;

public class Door061Stair : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;

	private bool isBtnActive;

    private GameManager gameManager;
    public RoomController controller;

    public GameObject stair;
    public GameObject switchLevelRegion;

    private Vector3 offset = Vector3.zero;

	// Use this for initialization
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
        // Only y follows the cursor; x and z are pinned, so the drag is purely vertical.
        btnPos.x = transform.position.x;
        btnPos.z = transform.position.z;

        transform.position = btnPos;

        if (transform.localPosition.y > 1.07f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 1.07f, transform.localPosition.z);
        }
        else if (transform.localPosition.y < 0.9f)
        {
            // Unsubscribes from the input event before the object is hidden; deactivating the
            // object also runs OnDisable.
            ButtonRelease();

            controller.tutorialAnimator.SetInteger("State", 0);
            gameObject.SetActive(false);
            stair.SetActive(true);

            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            Invoke("OpenThisDoor", 1f);
            this.enabled = false;
        }
    }

    void OpenThisDoor()
    {
        switchLevelRegion.transform.localPosition = new Vector3(0.08f, 1f, -3f);
        controller.OpenDoor();

        // Raises the stored highest room to at least 62 but never lowers it. The default 1 becomes
        // 62, while a stored 70 stays 70.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 62)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 62);
        }
        PlayerPrefs.SetInt("Room062State", 1);
        PlayerPrefs.Save();
    }

    Vector3 CalculateNewPos()
    {
        Vector2 cursorPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth passed is the object's distance from the camera along z, so the point lands on
        // the object's own plane. Its z is then set to match exactly.
        Vector3 worldPos = cam.ScreenToWorldPoint(new Vector3(cursorPos.x, cursorPos.y, transform.position.z - cam.transform.position.z));
        worldPos.z = transform.position.z;

        worldPos += offset;
        return worldPos;
    }

    public void ButtonDown()
    {
        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
        isBtnActive = true;

        // Zeroing first makes btnPos the raw cursor point, so offset equals position minus cursor
        // and the object does not jump when grabbed.
        offset = Vector3.zero;

        Vector3 btnPos = CalculateNewPos();
        offset = transform.position - btnPos;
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
