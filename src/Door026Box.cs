/*
 * Makes a dragged box spring back to its starting height on release, or fade out and vanish if it
 * is released far enough to either side.
 */
using UnityEngine;
public class Door026Box : MonoBehaviour
{
	private Vector2 startPos;
	
	private GameManager gameManager;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		this.startPos = this.gameObject.transform.localPosition;
	}
	public void OnDown()
	{
		AudioSource.PlayClipAtPoint(this.gameManager.sndClick, Camera.main.transform.position);
	}
	public void OnRelease()
	{
		this.GetComponent<Collider>().enabled = false;
		// The duration scales with the 2D distance from the start: 2 units away gives 0.4 s. The
		// collider stays off until the box has settled.
		LeanTween.moveLocalY(this.gameObject, this.startPos.y, Vector2.Distance(this.startPos, this.gameObject.transform.localPosition) / 5f).setOnComplete(delegate
		{
			AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Camera.main.transform.position);
			this.GetComponent<Collider>().enabled = true;
		});
		// Outside ±2.5 on local X, the return tween is cancelled and the box is deactivated after
		// a 0.3 s fade; Door026DoorButton counts such boxes as cleared.
		if (this.transform.localPosition.x < -2.5f || this.transform.localPosition.x > 2.5f) {
			LeanTween.cancel(this.gameObject);
			LeanTween.alpha(this.gameObject, 0f, 0.3f).setOnComplete(delegate
			{
				this.gameObject.SetActive(false);
			});
		}
	}
}
