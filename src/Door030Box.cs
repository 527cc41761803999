/*
 * Lets the player drag the box along X. Dragging it left to local X 1.4 or below slides it to -2,
 * cues the tutorial and ends dragging. The drag is driven by the UI manager's input update, which
 * is subscribed on press and removed on release or disable.
 */
using UnityEngine;
public class Door030Box : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	
	private bool isBtnActive;
	
	private GameManager gameManager;

	public RoomController controller;
	private Vector3 offset = Vector3.zero;
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	private void OnEnable()
	{
		if (this.uiItem) {
			this.uiItem.OnDown += this.ButtonDown;
			this.uiItem.OnRelease += this.ButtonRelease;
		}
	}
	private void OnDisable()
	{
		if (this.uiItem) {
			this.uiItem.OnDown -= this.ButtonDown;
			this.uiItem.OnRelease -= this.ButtonRelease;
		}
		if (this.isBtnActive) {
			// Removes the drag handler only when a UI manager instance already exists.
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
			}
			this.isBtnActive = false;
		}
	}
	private void UpdateBtnPosition()
	{
		Vector3 v = this.CalculateNewPos();
		v.y = this.transform.position.y;
		v.z = this.transform.position.z;
		this.transform.position = v;
		// Caps the right end by snapping to local (1.6, -2.4, -3), which also resets Y and Z.
		if (this.uiItem.transform.localPosition.x > 1.6f) {
			this.uiItem.transform.localPosition = new Vector3(1.6f, -2.4f, -3f);
		}
		if (this.uiItem.transform.localPosition.x <= 1.4f) {
            AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Camera.main.transform.position);
            this.controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalX(this.gameObject, -2f, 1f).setOnComplete(delegate
			{
				this.controller.tutorialAnimator.SetInteger("State", 2);
			});
			// Disabling the component runs OnDisable, which unsubscribes the drag handler because
			// isBtnActive is still true.
			this.GetComponent<Collider>().enabled = false;
			this.enabled = false;
		}
	}
	private Vector3 CalculateNewPos()
	{
		Vector2 touchPos = this.uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);
		// The depth passed is the object's Z distance from the camera, so the touch maps onto the
		// box's plane.
		Vector3 v = uiCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, this.transform.position.z - uiCam.transform.position.z));
		v.z = this.transform.position.z;
		v += this.offset;
		return v;
	}
	public void ButtonDown()
	{
		// The guard stops the handler from being subscribed twice.
		if (!this.isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
		}
		this.isBtnActive = true;
		// The offset is zeroed first so CalculateNewPos returns the raw touch point. The stored
		// difference then keeps the box from jumping to the finger.
		this.offset = Vector3.zero;
		Vector3 v = this.CalculateNewPos();
		this.offset = this.transform.position - v;
	}
	public void ButtonRelease()
	{
		if (this.isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
		}
		this.isBtnActive = false;
	}
}
