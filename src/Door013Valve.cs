/*
 * Each tap plays a click, advances value by one and rotates the valve to -60 degrees times value.
 * The sixth step rotates back to 0 and resets value, so it cycles 0 to 5. The controller then
 * rechecks all valves.
 */
using UnityEngine;

public class Door013Valve : MonoBehaviour {
	public int value;
	public Door013Controller doorController;
	public RoomController controller;
	private GameManager gameManager;
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void RotateValve(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
		value += 1;
		// A value outside 1 to 6, for example one set in the inspector, rotates nothing but is
		// still checked.
		switch (value) {
		case 1:
			LeanTween.rotateZ (gameObject, -60, 0.3f);
			break;
		case 2:
			LeanTween.rotateZ (gameObject, -120, 0.3f);
			break;
		case 3:
			LeanTween.rotateZ (gameObject, -180, 0.3f);
			break;
		case 4:
			LeanTween.rotateZ (gameObject, -240, 0.3f);
			break;
		case 5:
			LeanTween.rotateZ (gameObject, -300, 0.3f);
			break;
		case 6:
			LeanTween.rotateZ (gameObject, 0, 0.3f);
			value = 0;
			break;
		}
		doorController.CheckValves ();
	}
}
