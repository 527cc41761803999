/*
 * Each frame, watches for the active mop's point to reach this chain. The first time it does, the
 * chain slides up and fades out, a sound plays, and one stair object is swapped for the other.
 */
using UnityEngine;

public class Door065Chain : MonoBehaviour {
	public GameObject mopPoint;
	public GameObject mop;
	public GameObject stair;
	public GameObject stair1;
	bool isUsed = false;
  
	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// Vector2.Distance drops z, so only the x-y gap against 0.3 counts, and isUsed makes the
		// trigger fire at most once.
		if(mop.activeSelf && !isUsed && Vector2.Distance(mopPoint.transform.position, gameObject.transform.position) < 0.3f)
		{
			isUsed = true;
			LeanTween.moveLocalY(gameObject, 1.5f, 0.5f);
			LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(()=>
			{
				gameObject.SetActive(false);
			});
			AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
			stair.SetActive(false);
			stair1.SetActive(true);
		}
	}
}
