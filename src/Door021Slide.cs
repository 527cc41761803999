/*
 * Slides this object along X to uncover the scrap; Door021RotateItem enables this script.
 * ButtonDown subscribes UpdateBtnPosition to the UI manager's input update and stores the grab
 * offset. Each update follows the touch horizontally and stops the control at -1.66 on the left.
 * Once the control reaches -1, the script fades out every object in items, enables the scrap's
 * collider and disables itself.
 */
using UnityEngine;
using DG.Tweening;

public class Door021Slide : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	private bool isBtnActive = false;
	GameManager gameManager;
	public RoomController controller;
	/// <summary>
	/// Each object fades to transparent over 0.5 s and is then deactivated.
	/// </summary>
	public GameObject[] items;
	public GameObject scrap;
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
		
		newPos.y = this.transform.position.y;
		newPos.z = this.transform.position.z;
		this.transform.position = newPos;

		// Left limit: dragging past -1.66 snaps the control back to the stop.
		if (uiItem.transform.localPosition.x < -1.66f)
			uiItem.transform.localPosition = new Vector3 (-1.66f, 0f, -1f);
		
		if (uiItem.transform.localPosition.x >= -1f) {
			AudioSource.PlayClipAtPoint (gameManager.sndMagic, Camera.main.transform.position);
			controller.tutorialAnimator.SetInteger("State", 4);
			foreach(GameObject item in items){
				LeanTween.alpha(item, 0f, 0.5f).setOnComplete(()=>{
					item.SetActive(false);
				});
			}
			scrap.GetComponent<Collider>().enabled = true;
			enabled = false;
		}
	}

	Vector3 CalculateNewPos ()
	{
		Vector2 v2 = uiItem.Touch.position;
		
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl (this.gameObject);
		// The touch is projected onto this object's depth plane, and Z is then forced to the
		// object's own so the drag stays in that plane.
		Vector3 vec = cam.ScreenToWorldPoint (new Vector3 (v2.x, v2.y, this.transform.position.z - cam.transform.position.z));
		
		vec.z = this.transform.position.z;
		vec += offset;
		
		return vec;
	}

	public void ButtonDown ()
	{
		if (!isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		isBtnActive = true;
		offset = Vector3.zero;
		
		Vector3 mousePositionZPlane = CalculateNewPos ();
		
		offset = this.transform.position - mousePositionZPlane;
	}

	public void ButtonRelease ()
	{
		if (isBtnActive) {
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}
}
