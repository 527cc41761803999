/*
 * A zoomed puzzle field. `Show` turns off this object's collider, tweens `plase` to the local
 * origin at full scale and activates it. When the scale tween ends, every part rechecks its angle.
 * `Hide` shrinks `plase` back to `startPos` at 0.2 by 0.15. It then deactivates `plase`, sets
 * tutorial state 7 and turns this collider back on. `isShow` stays true until the hide tween
 * finishes, so calls made during it are ignored.
 */
using UnityEngine;

public class Door016Field : MonoBehaviour 
{

	private bool isShow;
	private Vector3 startPos;
	public GameObject plase;
	public RoomController controller;
	
	private GameManager gameManager;
	public Door016RotatePart[] parts;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
		// `startPos` is this object's local position, not that of `plase`, and `plase` is tweened
		// back to it.
		startPos = this.gameObject.transform.localPosition;
	}
	
	public void Show()
	{
		if(!isShow)
		{
			isShow=true;
			GetComponent<Collider>().enabled = false;
			controller.tutorialAnimator.SetInteger("State",0);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocal(plase,Vector3.zero,0.5f);
			LeanTween.scale(plase,new Vector2(1f,1f),0.5f).setOnComplete(()=>{
				// Parts are checked only after the zoom finishes, so any correct part reports to
				// the door controller once the field is fully shown.
				foreach(Door016RotatePart part in parts)
				{
					part.CheckPosition();
				}
			});
			plase.SetActive(true);
		}
	}
	
	public void Hide()
	{
		if(isShow)
		{
			controller.tutorialAnimator.SetInteger("State",0);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.scale(plase,new Vector2(0.2f,0.15f),0.5f);
			LeanTween.moveLocal(plase,startPos,0.5f).setOnComplete(()=>{
				plase.SetActive(false);
				isShow=false;
				controller.tutorialAnimator.SetInteger("State",7);
				GetComponent<Collider>().enabled = true;
			});
		}
		
	}
}
