/*
 * A ring that steps 45° per tap through eight positions, 0 to 7. RotateRing advances the position,
 * starts a 0.2 s rotation tween, plays a click, and lets Door035Controller check the puzzle
 * straight away.
 */
using UnityEngine;

public class Door035Ring : MonoBehaviour {

	/// <summary>
	/// Ranges from 0 to 7 and matches the final angle, which is position × 45 degrees.
	/// </summary>
	public int position;

	public Door035Controller ringController;

	public RoomController controller;

	private GameManager gameManager;

	void Start()
	{
		gameManager= GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}

	public void RotateRing()
	{
		position++;
		// Each tween's completion callback sets the exact angle, so the ring settles at position ×
		// 45. For example, going from position 3 to 4 ends at 180.
		switch(position){
			case 1: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+45,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,45);
			});
			break;
			case 2: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+90,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,90);
			});
			break;
			case 3: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+135,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,135);
			});
			break;
			case 4: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+180,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,180);
			});
			break;
			case 5: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+225,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,225);
			});
			break;
			case 6: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+270,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,270);
			});
			break;
			case 7: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z+315,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,315);
			});
			break;
			case 8: 
			LeanTween.rotateZ(this.gameObject,this.gameObject.transform.localRotation.z,0.2f).setOnComplete(()=>
			{
				transform.eulerAngles=new Vector3(0,0,0);
			});
			// Stepping past 7 gives 8, which wraps back to 0 with an angle of 0.
			position=0;
			break;
		}
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
		// This runs before the tween ends. CheckRings reads the position, which has already been
		// updated.
		ringController.CheckRings();	
	}
	

}
