/*
 * One rotating tile of the puzzle. Each click turns it by -90 degrees about Z over 0.5 s and
 * rounds the resulting angle. If isWorking is set, the angle is then checked against the tile's
 * two accepted values, and a match is reported to the door controller.
 */
using UnityEngine;
using DG.Tweening;

public class Door023RotatePart : MonoBehaviour {
	private bool isUsed;
	public float posZ;
	public int rightPos1;
	public int rightPos2;
	public bool isRight;
	public bool isWorking;
	public Door023Controller doorController;
	public RoomController controller;
	GameManager gameManager;
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		posZ = transform.localEulerAngles.z;
	}

	public void Rotate()
	{
		if (!isUsed) {
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
			isUsed = true;
			LeanTween.rotateZ (gameObject, posZ - 90f, 0.5f).setOnComplete (() => {
				posZ = Mathf.RoundToInt(transform.localEulerAngles.z);
				if(isWorking)
					CheckPosition ();
				isUsed = false;
			});
		}
	}

	public void CheckPosition(){
		if (isWorking) {
			// Snaps near-0 and near-90 readings to exact values so that tween drift still matches;
			// for example, 88 becomes 90, while 180 and 270 are left unchanged.
			if (posZ >= 360f || posZ <= 10f) {
				transform.localEulerAngles = Vector3.zero;
				posZ = 0f;
			} else if (posZ >= 85f && posZ <= 105f) {
				transform.localEulerAngles = new Vector3 (0f, 0f, 90f);
				posZ = 90f;
			}
			if (posZ == rightPos1 || posZ == rightPos2) {
				isRight = true;
				doorController.CheckParts ();
			} else
				isRight = false;
		}
	}
}
