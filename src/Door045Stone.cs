/*
 * Lets the player drag a stone against a chain; two separate strikes knock the chain off and open
 * the next door. Dragging is done by a tk2dUIDragItem, while OnDown and OnRelease mark the hold
 * and Update checks how close the stone is to the chain while it is held.
 */
using UnityEngine;

public class Door045Stone : MonoBehaviour {

	Vector2 startPos;
	GameManager gameManager;

	public RoomController controller;

	bool isActive;
	/// <summary>
	/// Set on each strike and cleared once the stone moves away, so that each strike needs a new
	/// approach.
	/// </summary>
	bool isUsed;

	public GameObject chain;
	int i;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

		// Only x and y of the start position are kept.
		startPos = gameObject.transform.localPosition;
	}

	public void OnDown()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);

		isActive = true;
	}

	public void OnRelease()
	{
		isActive = false;

		GetComponent<Collider>().enabled = false;

		// The return time grows with distance, for example 2 units take 0.4 seconds. The collider
		// is off until the stone is back in place.
		LeanTween.moveLocalY(gameObject, startPos.y, Vector2.Distance(startPos, gameObject.transform.localPosition)/5).setOnComplete(()=>{
			AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);
			GetComponent<Collider>().enabled = true;
		});
	}

	void Update()
	{
		if(isActive)
		{
			// This compares local positions in x and y only; a gap under 1 counts as contact.
			if(Vector2.Distance(chain.transform.localPosition, gameObject.transform.localPosition) < 1)
			{
				if(!isUsed)
				{
					isUsed = true;
					AudioSource.PlayClipAtPoint(gameManager.sndBlow, Camera.main.transform.position);
					LeanTween.rotateZ(chain, 2, 0.1f).setOnComplete(()=>{
						LeanTween.rotateZ(chain, -2, 0.1f).setOnComplete(()=>{
							LeanTween.rotateZ(chain, 0, 0.1f).setOnComplete(()=>
							{
								i++;
								// On the second strike, the drag is released and the stone's
								// tweens are cancelled before it hides. The chain then drops and
								// fades, and the door opens.
								if(i >= 2)
								{
									gameObject.GetComponent<tk2dUIDragItem>().ButtonRelease();
									LeanTween.cancel(gameObject);
									gameObject.SetActive(false);
									LeanTween.moveLocalY(chain, -1f, 0.5f).setOnComplete(()=>{
										chain.SetActive(false);
										OpenThisDoor();
									});
									LeanTween.alpha(chain, 0f, 0.4f);
								}
							});
						});
					});
				}
			}
			else
			{
				isUsed = false;
			}
		}
	}

	void OpenThisDoor()
	{
		controller.OpenDoor();
		// LastOpenedRoomID is only raised to 46, never lowered.
		if(PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 46)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 46);
		}
		PlayerPrefs.SetInt("Room046State", 1);
		PlayerPrefs.Save();
	}
}
