/*
 * Each tap rotates the part by -90 degrees over half a second. Taps during the tween are ignored.
 * Afterwards the angle is rounded and, if the part is working, checked against the two accepted
 * angles.
 */
using UnityEngine;

public class Door016RotatePart : MonoBehaviour {

	private bool isUsed;
	public float posZ;
	public int rightPos1;
	public int rightPos2;
	public bool isRight;
	public bool isWorking;
	public Door016Controller doorController;
	public RoomController controller;
	
	private GameManager gameManager;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
		// The first value is taken unrounded from the scene. Later values are rounded after each
		// tween.
		posZ = this.transform.localEulerAngles.z;
	}
	
	public void Rotate()
	{
		if(!isUsed)
		{
			AudioSource.PlayClipAtPoint (gameManager.sndClick2, Camera.main.transform.position);
			isUsed = true;
			LeanTween.rotateZ(this.gameObject,posZ-90f,0.5f).setOnComplete(()=>{
				// Euler angles read back in the range 0 to 360. For example, a turn from 0 to -90
				// reads 270, and a tween that lands near full circle can read 359.6, which rounds
				// to 360.
				posZ = Mathf.RoundToInt(transform.localEulerAngles.z);
				if(isWorking)
				{
					CheckPosition();
				}
				
				isUsed = false;
			});
		}
	}
		
	public void CheckPosition()
	{
		if(isWorking)
		{
			// Angles near 0 or 360 are snapped to 0, and angles from 85 to 105 are snapped to 90.
			// Other angles, such as 180 or 270, are compared as they are.
			if(posZ>=360 || posZ<=10)
			{
				transform.localEulerAngles = Vector3.zero;
				posZ = 0;
			}
			else if(posZ >= 85 && posZ <=105)
			{
				transform.localEulerAngles = new Vector3(0,0,90);
				posZ = 90;
			}
			
			// The comparison is exact because `posZ` is rounded or snapped. Only a correct part
			// calls `CheckParts`, so turning a part away does not lower the tutorial state.
			if(posZ == rightPos1 || posZ==rightPos2)
			{
				isRight = true;
				doorController.CheckParts();
			}
			else
			{
				isRight = false;
			}
		}
	}
}
