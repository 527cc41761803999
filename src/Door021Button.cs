/*
 * Pressing plays a sound and pulses the light's alpha to 1, 0.5, 1 and then 0 over 1.6 s (0.5 +
 * 0.3 + 0.3 + 0.5); further presses are ignored until the chain ends.
 */
using UnityEngine;
using DG.Tweening;

public class Door021Button : MonoBehaviour
{
	public GameObject light;
	/// <summary>
	/// Cleared only in the last tween callback.
	/// </summary>
	private bool isPressed;
	public RoomController controller;
	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void PressButton ()
	{
		if (!isPressed) {
			isPressed = true;
			AudioSource.PlayClipAtPoint (gameManager.sndDz, Camera.main.transform.position);
			LeanTween.alpha(light, 1f, 0.5f).setOnComplete(()=>{
				LeanTween.alpha(light, 0.5f, 0.3f).setOnComplete(()=>{
					LeanTween.alpha(light, 1f, 0.3f).setOnComplete(()=>{
						LeanTween.alpha(light, 0f, 0.5f).setOnComplete(()=>{
							isPressed = false;
						});
					});
				});
			});
		}
	}
}
