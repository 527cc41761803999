/*
 * Lets the player drag this tk2d UI item sideways until it is far enough left, then finishes the
 * slide automatically. ButtonDown subscribes UpdateBtnPosition to the UI manager's per-input
 * update and records the offset between object and touch. Each update follows the touch on x only,
 * and ButtonRelease unsubscribes again. isBtnActive guards against adding the handler twice.
 */
using UnityEngine;

public class Door008SlideMagazine : tk2dUIBaseItemControl {
	public tk2dUIManager uiManager;
	private bool isBtnActive = false;
	private GameManager gameManager;
	public RoomController controller;

	private UnityEngine.Vector3 offset = UnityEngine.Vector3.zero;

	void Start () {
		gameManager = UnityEngine.GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
		
	void OnEnable () {
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable () {
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		// just to make sure
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null)
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition () {
		UnityEngine.Vector3 v = CalculateNewPos();
		v.y = transform.position.y;
		v.z = transform.position.z;
		transform.position = v;
		// Caps local x at 1.6 so the item cannot be dragged right of its resting spot; y and z are
		// reset with it.
		if(uiItem.transform.localPosition.x > 1.6f){
			uiItem.transform.localPosition = new Vector3(1.6f, -2.7f, -1);
		}
		// A drag to 1.4 or below completes it. Setting enabled to false fires OnDisable, which
		// removes the input handler even while the finger is still down.
		if (uiItem.transform.localPosition.x <= 1.4f) {
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, UnityEngine.Camera.main.transform.position);
			controller.tutorialAnimator.SetInteger ("State", 0);
			LeanTween.moveLocalX (gameObject, 0, 0.6f).setOnComplete (() => {
				//переместили в инвентарь
				controller.tutorialAnimator.SetInteger ("State", 2);
				GetComponent<Collider> ().enabled = false;
			});
			enabled = false;
		}
	}

	UnityEngine.Vector3 CalculateNewPos () {
		UnityEngine.Vector2 touchPos = uiItem.Touch.position;
		UnityEngine.Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed is the camera-to-object distance, so the touch is projected onto the
		// object's own z plane.
		UnityEngine.Vector3 v = uiCam.ScreenToWorldPoint(new UnityEngine.Vector3(touchPos.x, touchPos.y, transform.position.z - uiCam.transform.position.z));
		v.z = transform.position.z;
		v += offset;
		return v;
	}

	public void ButtonDown () {
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		isBtnActive = true;
		// The offset is cleared so CalculateNewPos returns the raw touch point; for example, an
		// object at x 2 touched at x 2.3 stores -0.3, so it does not jump under the finger.
		offset = Vector3.zero;
		UnityEngine.Vector3 v = CalculateNewPos();
		offset = transform.position - v;
	}

	public void ButtonRelease () {
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
