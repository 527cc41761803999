/*
 * Lets the player turn this object about Z by dragging. ButtonDown plays a beep, subscribes
 * UpdateBtnPosition to the UI manager's input update, and stores the offset between the current
 * Euler angles and the mapped touch point. Each update writes the mapped point as the angles while
 * keeping the current X and Y. When the control's Z angle lands in the 335 to 342 band, the drag
 * is released, the Door021Slide on the same object is enabled, and this script disables itself.
 */
using UnityEngine;
using DG.Tweening;

public class Door021RotateItem : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	private bool isBtnActive = false;
	GameManager gameManager;
	public RoomController controller;
	private bool isUsed;
	protected Vector3 offset = Vector3.zero;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	protected void OnEnable ()
	{
		if (uiItem) {
			uiItem.OnDown += this.ButtonDown;
			uiItem.OnRelease += this.ButtonRelease;
		}
	}

	protected void OnDisable ()
	{
		if (uiItem) {
			uiItem.OnDown -= this.ButtonDown;
			uiItem.OnRelease -= this.ButtonRelease;
		}
		
		if (isBtnActive) {
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition ()
	{
		Vector3 newPos = CalculateNewPos ();
		
		newPos.y = this.transform.eulerAngles.y;
		newPos.x = this.transform.eulerAngles.x;
		this.transform.eulerAngles = newPos;


			// Any Z angle under 335 resets to zero, so only the 335 to 342 band completes the
			// step; angles above 342 are left as they are.
			if (uiItem.transform.eulerAngles.z < 0 || uiItem.transform.eulerAngles.z < 335)
				uiItem.transform.eulerAngles = new Vector3 (0f, 0f, 0f);
			else if (uiItem.transform.eulerAngles.z <= 342) {
				controller.tutorialAnimator.SetInteger("State", 3);
				ButtonRelease();
				gameObject.GetComponent<Door021Slide> ().enabled = true;
				enabled = false;
			}
	}

	Vector3 CalculateNewPos ()
	{
		Vector3 v2 = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl (this.gameObject);
		Vector3 vec = cam.ScreenToWorldPoint (new Vector3 (v2.z, v2.x, v2.y)) / 5f;
		
		vec += offset;
		
		return vec;
	}

	public void ButtonDown ()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndBeep, Camera.main.transform.position);
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		isBtnActive = true;
		offset = Vector3.zero;
		
		Vector3 mousePositionZPlane = CalculateNewPos ();
		
		offset = this.transform.eulerAngles - mousePositionZPlane;
	}

	public void ButtonRelease ()
	{
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}
}
