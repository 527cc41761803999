/*
 * Lets the player turn a stick about its z axis by dragging, after the stick item has been used on
 * it. A finished turn pushes a log away and reports to the room's Door043Controller. ButtonDown
 * hooks UpdateBtnPosition to the tk2d input update and records an offset, and the handler then
 * runs on each input frame until ButtonRelease or OnDisable unhooks it. The object named
 * Stick2Wrapper keeps the raw mapping and its own angle bands; every other object negates the
 * mapping and uses a second band.
 */
using UnityEngine;

public class Door043Stick : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	/// <summary>
	/// True while UpdateBtnPosition is subscribed to OnInputUpdate, so that adding and removing the
	/// handler stay paired and it is never added twice.
	/// </summary>
	bool isBtnActive;
	GameManager gameManager;

	public RoomController controller;
	bool isUsed;
	public GameObject log;
	public GameObject stick;
	public GameObject stickItem;

	Vector3 offset = Vector3.zero;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive) {
			// Instance__NoCreate checks for an existing manager without creating one before the
			// handler is removed.
			if (tk2dUIManager.Instance__NoCreate != null)
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition()
	{
		Vector3 pos = CalculateNewPos();

		// Only z comes from the drag; x and y keep the current angles, so the stick turns only in
		// the screen plane.
		pos.y = transform.eulerAngles.y;
		pos.x = transform.eulerAngles.x;

		transform.eulerAngles = pos;

		if(gameObject.name.Equals("Stick2Wrapper"))
		{
			// A local z in (0, 320], for example 300, snaps back to 0, while z values in (320,
			// 330) or above 340 are left as they are.
			if (uiItem.transform.localEulerAngles.z <= 320f && uiItem.transform.localEulerAngles.z > 0f) {
				uiItem.transform.localEulerAngles = new Vector3(0, 0, 0);
			} 

			else if (uiItem.transform.localEulerAngles.z >= 330f && uiItem.transform.localEulerAngles.z < 340f) {
				// A z in [330, 340) finishes the turn. Input is dropped first so that later frames
				// cannot start the sequence again, and then the log slides, fades and is reported
				// through CheckLogs.
				ButtonRelease();

				controller.tutorialAnimator.SetInteger("State", 0);

				LeanTween.moveLocalY(log, 0f, 0.2f).setOnComplete(() => {
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
					LeanTween.alpha(log, 0f, 0.5f).setOnComplete(()=> {
						log.SetActive(false);
						controller.GetComponent<Door043Controller>().CheckLogs();
					});
					gameObject.SetActive(false);
					GetComponent<Collider>().enabled = false;
					// Turning the component off also runs OnDisable, which unhooks the touch
					// events.
					enabled = false;
				});
			}
		}

		else
		{
			// For other sticks, any z above 35 resets to 0, so only 0 to 35 can be reached; a
			// value such as 20 falls in the completing band [15, 25).
			if (uiItem.transform.localEulerAngles.z <= 360f && uiItem.transform.localEulerAngles.z > 35f) {
				uiItem.transform.localEulerAngles = new Vector3(0, 0, 0);
			}

			else if (uiItem.transform.localEulerAngles.z >= 15f && uiItem.transform.localEulerAngles.z < 25f) {
				
				ButtonRelease();

				controller.tutorialAnimator.SetInteger("State", 0);

				LeanTween.moveLocalY(log, 0.2f, 0.2f).setOnComplete(() => {
					AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
					LeanTween.alpha(log, 0f, 0.5f).setOnComplete(()=> {
						log.SetActive(false);
						controller.GetComponent<Door043Controller>().CheckLogs();
						// After this log, the stick item gets select state 5 and the tutorial
						// moves to step 7.
						stickItem.GetComponent<PickedItem>().stateOnSelect = 5;
						controller.tutorialAnimator.SetInteger("State", 7);
					});
					gameObject.SetActive(false);
					GetComponent<Collider>().enabled = false;
					enabled = false;
				});
			}
		}
	}

	Vector3 CalculateNewPos()
	{
		Vector3 touchPos = uiItem.Touch.position;

		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);

		if(gameObject.name.Equals("Stick2Wrapper"))
		{
			// The touch components are fed into ScreenToWorldPoint in the order z, x, y, and the
			// result is halved to slow the rotation.
			Vector3 result = cam.ScreenToWorldPoint(new Vector3(touchPos.z, touchPos.x, touchPos.y))/2;

			result += offset;
			
			return result;
		}
		else
		{
			Vector3 result = (-cam.ScreenToWorldPoint(new Vector3(touchPos.z, touchPos.x, touchPos.y)))/2;

			result += offset;
			
			return result;
		}
	}

	public void ButtonDown()
	{
		if(gameManager.GetDoorState() == 0)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();

			if((item != null && item.name.Equals("StickItem")) || stick.activeSelf)
			{
				
				if(item != null)
				item.Deselect();

				stick.SetActive(true);

				// The tutorial step comes from the controller's field i.
				controller.tutorialAnimator.SetInteger("State", controller.GetComponent<Door043Controller>().i);

				AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);

				if (!isBtnActive)
					tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
				
				isBtnActive = true;
				offset = Vector3.zero;
				Vector3 totalDist = CalculateNewPos();
				// The offset makes the first result after the touch equal the current angles. For
				// example, an angle z of 10 and a raw result of 4 give an offset of 6, so dragging
				// turns the stick relative to where it was.
				offset = transform.eulerAngles - totalDist;
			}
		}
	}

	public void ButtonRelease()
	{
		if (isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		isBtnActive = false;
	}


}
