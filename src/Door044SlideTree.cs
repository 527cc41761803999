/*
 * Drags a tree sideways along x on a tk2d control. ButtonDown hooks UpdateBtnPosition to the input
 * update with an offset so that the tree does not jump under the finger. Past a threshold, the
 * tree slides off, hides itself and asks the linked Door044Stone to Check whether the way is
 * clear.
 */
using UnityEngine;

public class Door044SlideTree : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	/// <summary>
	/// True while UpdateBtnPosition is subscribed, which stops the handler from being added twice.
	/// </summary>
	bool isBtnActive;
	GameManager gameManager;

	public RoomController controller;

	Vector3 offset = Vector3.zero;
	public Door044Stone stoneController;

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
			if (tk2dUIManager.Instance__NoCreate != null)
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition()
	{
		Vector3 pos = CalculateNewPos();

		// Only x follows the finger; y and z stay fixed.
		pos.y = transform.position.y;
		pos.z = transform.position.z;

		transform.position = pos;

		// Local x is capped at -1.1, so the tree can only be pulled left from there.
		if(transform.localPosition.x > -1.1f)
		transform.localPosition = new Vector3(-1.1f, transform.localPosition.y, transform.localPosition.z);

		else if(transform.localPosition.x < -1.7f)
		{
			// Below -1.7, the drag ends. The tree slides to -2.7, hides itself, and only after
			// that triggers the stone check.
			controller.tutorialAnimator.SetInteger("State", 0);

			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);

			LeanTween.moveLocalX(gameObject, -2.7f, 0.5f).setOnComplete(()=>{
				gameObject.SetActive(false);
				stoneController.Check();
				controller.tutorialAnimator.SetInteger("State", 2);
			});
			GetComponent<Collider>().enabled = false;
			// Disabling the component runs OnDisable, which removes the input handler, so this
			// branch runs only once.
			enabled = false;
		}
	}

	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;

		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);

		// The camera-to-object distance along z is used as the depth, so the touch is projected
		// onto the tree's plane.
		Vector3 worldPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - cam.transform.position.z));

		worldPos.z = transform.position.z;
		worldPos += offset;

		return worldPos;
	}

	public void ButtonDown()
	{
		if (!isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		isBtnActive = true;
		offset = Vector3.zero;
		Vector3 totalDist = CalculateNewPos();
		// The offset makes the first computed position equal the current position, so the drag
		// moves the tree by the finger's change in position.
		offset = transform.position - totalDist;
	}

	public void ButtonRelease()
	{
		if (isBtnActive)
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		isBtnActive = false;
	}


}
