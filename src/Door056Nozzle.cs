/*
 * Makes the nozzle draggable through tk2d UI events. ButtonDown subscribes UpdateBtnPosition to
 * the manager's input update and records the grab offset; ButtonRelease unsubscribes it. Each
 * update moves the nozzle inside a fixed local box. Near the cork it snaps to a set spot. Two
 * seconds later, Delay enables the cover and retunes the cork item.
 */
using UnityEngine;

public class Door056Nozzle : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	private bool isBtnActive;
	private Vector3 offset = Vector3.zero;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject cork;
	public GameObject light;
	public GameObject cover;
	public GameObject corkItem;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void OnEnable()
	{
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	private void OnDisable()
	{
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		// isBtnActive marks a live OnInputUpdate subscription, so the handler is removed only when
		// one exists.
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

	private void UpdateBtnPosition()
	{
		Vector3 v = CalculateNewPos();
		v.z = transform.position.z;
		transform.position = v;

		// Local x is clamped to [-1.2, 1.8] and y to [-2, 2.5]; for example, a drag to x 2.3 is
		// pulled back to 1.8.
		if (transform.localPosition.x > 1.8f) {
			transform.localPosition = new Vector3 (1.8f, transform.localPosition.y, transform.localPosition.z);
		} else if (transform.localPosition.x < -1.2f) {
			transform.localPosition = new Vector3 (-1.2f, transform.localPosition.y, transform.localPosition.z);
		}

		if (transform.localPosition.y > 2.5f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, 2.5f, transform.localPosition.z);
		} else if (transform.localPosition.y < -2f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, -2f, transform.localPosition.z);
		}
		// Converting to Vector2 drops z, so only the x and y gap to the cork is measured.
		if (Vector2.Distance (cork.transform.localPosition, gameObject.transform.localPosition) < 0.3f) {
			// Releasing first detaches the update handler before the nozzle is moved to its seat
			// and disabled.
			ButtonRelease ();
			controller.tutorialAnimator.SetInteger ("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndSnake, Camera.main.transform.position);
			transform.localPosition = new Vector3 (1.55f,0.7f, -2);

			Invoke ("Delay", 2f);
			GetComponent<Collider> ().enabled = false;
			this.enabled = false;
		}
	}

	private void Delay(){
		AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Camera.main.transform.position);
		cover.GetComponent<Collider> ().enabled = true;
		light.GetComponent<tk2dSprite> ().color = new Color (0, 255, 0);
		corkItem.GetComponent<PickedItem> ().stateOnSelect = 1;
		corkItem.GetComponent<PickedItem> ().stateOnDeselect = 2;
		corkItem.GetComponent<PickedItem> ().stateOnPickup = 2;
		LeanTween.moveLocal (gameObject, new Vector2 (-2.5f, -1.5f), 1f).setOnComplete ( () => {
			controller.tutorialAnimator.SetInteger ("State", 2);
		});
	}

	private Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth is the camera-to-nozzle distance along z, so the touch lands on the nozzle's
		// own plane.
		Vector3 v = uiCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - uiCam.transform.position.z));
		v.z = transform.position.z;
		v += offset;
		return v;
	}

	public void ButtonDown()
	{
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Camera.main.transform.position);
		isBtnActive = true;
		// The offset is cleared so CalculateNewPos returns the raw touch point; the stored
		// difference stops the nozzle jumping to the finger.
		offset = Vector3.zero;
		Vector3 v = CalculateNewPos();
		offset = transform.position - v;
	}


	public void ButtonRelease()
	{
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
