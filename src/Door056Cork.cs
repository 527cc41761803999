/*
 * Takes the cork once. It switches on the cork's PickedItem and the nozzle's collider, then
 * rotates the cork 90 degrees over half a second. When the rotation finishes, it turns its
 * collider back on and clicks the PickedItem.
 */
using UnityEngine;

public class Door056Cork : MonoBehaviour {

	public GameObject nozzle;
	public RoomController controller;
	private GameManager gameManager;
	private bool isUsed;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TakeCork(){
		// isUsed blocks a second take while the tween is still running.
		if (!isUsed) {
			isUsed = true;
			gameObject.GetComponent<PickedItem> ().enabled = true;
			nozzle.GetComponent<Collider> ().enabled = true;
			GetComponent<Collider> ().enabled = false;
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.rotateZ (gameObject, 90, 0.5f).setOnComplete ( () => {
				GetComponent<Collider> ().enabled = true;
				gameObject.GetComponent<PickedItem> ().Click ();
			});
			this.enabled = false;
		} 	
	}
}
