/*
 * Lets the player slide a box to the left to uncover the knife. ButtonDown subscribes
 * UpdateBtnPosition to the UI manager's input event and records a grab offset. Each update moves
 * the box horizontally under the cursor and caps local x at −2.4. Once x passes −2.7, the box
 * tweens out, the knife's collider is enabled and this component disables itself.
 */
using UnityEngine;

public class Door062SlideBox : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;

	private bool isBtnActive;

	private GameManager gameManager;
    public RoomController controller;

    public GameObject knife;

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
        // y and z are pinned, so the box moves only along x.
        btnPos.y = transform.position.y;
        btnPos.z = transform.position.z;

        transform.position = btnPos;

        if (transform.localPosition.x > -2.4f)
        {
            transform.localPosition = new Vector3(-2.4f, transform.localPosition.y, transform.localPosition.z);
        }
        else if (transform.localPosition.x < -2.7f)
        {
            // A local x below −2.7 finishes the slide; between −2.7 and −2.4 the box simply
            // follows the cursor.
            controller.tutorialAnimator.SetInteger("State", 0);

            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            // The box glides to −3.2 over 0.5 seconds and is hidden only when the tween ends.
            LeanTween.moveLocalX(gameObject, -3.2f, 0.5f).setOnComplete(() =>
            {
                controller.tutorialAnimator.SetInteger("State", 2);
                gameObject.SetActive(false);
            });

            knife.GetComponent<Collider>().enabled = true;
            // Disabling the component runs OnDisable, which unsubscribes UpdateBtnPosition while
            // isBtnActive is still true. No further drag updates arrive after this.
            this.enabled = false;
        }
    }

    Vector3 CalculateNewPos()
    {
        Vector2 cursorPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth is the box's distance from the camera, so the point lies on the box's plane.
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
        isBtnActive = true;

        offset = Vector3.zero;

        Vector3 btnPos = CalculateNewPos();
        // The offset is measured from a zeroed-offset sample, so the box does not jump when
        // grabbed.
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
