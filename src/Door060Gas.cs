/*
 * Drives a draggable gas torch. ButtonDown shows the flame, hides the torch sprite and subscribes
 * UpdateBtnPosition; ButtonRelease reverses this. Each update clamps the torch inside a local box
 * and checks each active bolt. Entering within 0.5 world units counts one pass, and the third pass
 * deactivates that bolt and calls boltController.CheckBolts.
 */
using UnityEngine;

public class Door060Gas : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	private bool isBtnActive;
	private Vector3 offset = Vector3.zero;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject flame;
	public GameObject bolt1;
	public GameObject bolt2;
	/// <summary>
	/// These count the separate passes over each bolt; a bolt falls when its count exceeds 2.
	/// </summary>
	private int topBolt;
	private int bottomBolt;
	/// <summary>
	/// These stay true while the torch lingers in range, so one visit counts once; leaving resets
	/// them.
	/// </summary>
	private bool isActiveTop;
	private bool isActiveBottom;
	public Door060BoltController boltController;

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

		// Local x is clamped to [-2.3, 1.5] and y to [-1.8, 2.8].
		if (transform.localPosition.x > 1.5f) {
			transform.localPosition = new Vector3 (1.5f, transform.localPosition.y, transform.localPosition.z);
		} else if (transform.localPosition.x < -2.3f) {
			transform.localPosition = new Vector3 (-2.3f, transform.localPosition.y, transform.localPosition.z);
		}

		if (transform.localPosition.y > 2.8f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, 2.8f, transform.localPosition.z);
		} else if (transform.localPosition.y < -1.8f) {
			transform.localPosition = new Vector3 (transform.localPosition.x, -1.8f, transform.localPosition.z);
		}


		if (bolt1.activeSelf) {
			// Example: enter (count 1), leave, enter (2), leave, enter (3 > 2) deactivates the
			// bolt.
			if (Vector2.Distance (bolt1.transform.position, gameObject.transform.position) < 0.5f) {
				if (!isActiveTop) {
					isActiveTop = true;
					AudioSource.PlayClipAtPoint (gameManager.sndBeep, Camera.main.transform.position);
					topBolt++;
					if (topBolt > 2) {
						bolt1.SetActive (false);
						AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
						// CheckBolts may release and deactivate this torch in the middle of this
						// update.
						boltController.CheckBolts ();
					}
				}
			} else {
				isActiveTop = false;
			}
		}

		if (bolt2.activeSelf) {
			if ( Vector2.Distance (bolt2.transform.position, gameObject.transform.position) < 0.5f) {
				if (!isActiveBottom) {
					isActiveBottom = true;
					AudioSource.PlayClipAtPoint (gameManager.sndBeep, Camera.main.transform.position);
					bottomBolt++;
					if (bottomBolt > 2) {
						bolt2.SetActive (false);
						AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
						boltController.CheckBolts ();
					}
				}
			} else {
				isActiveBottom = false;
			}
		}


	}

	private Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth maps the touch onto the torch's plane, and the offset then keeps the grab
		// point.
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
		flame.SetActive (true);
		GetComponent<Renderer> ().enabled = false;
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Camera.main.transform.position);
		isBtnActive = true;
		// The offset is cleared so the raw touch comes back, and the stored difference stops the
		// torch jumping.
		offset = Vector3.zero;
		Vector3 v = CalculateNewPos();
		offset = transform.position - v;
		AudioSource.PlayClipAtPoint (gameManager.sndSnake, Camera.main.transform.position);
	}


	public void ButtonRelease(){
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
		// The flame hides and the sprite returns on release, including when CheckBolts calls this.
		flame.SetActive (false);
		GetComponent<Renderer> ().enabled = true;
	}
}
