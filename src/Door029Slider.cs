/*
 * Moves the slider back and forth between local Y 1.8 and 0.1, 0.6 s per leg, with a beep at each
 * end.
 */
using UnityEngine;
public class Door029Slider : MonoBehaviour
{
	private GameManager gameManager;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void MoveSlider()
	{
		// Each leg starts the next one in its completion callback, so only LeanTween.cancel on
		// this object ends the loop.
		LeanTween.moveLocalY(this.gameObject, 1.8f, 0.6f).setOnComplete(delegate
		{
			AudioSource.PlayClipAtPoint(this.gameManager.sndBeep, Camera.main.transform.position);
			LeanTween.moveLocalY(this.gameObject, 0.1f, 0.6f).setOnComplete(delegate
			{
				AudioSource.PlayClipAtPoint(this.gameManager.sndBeep, Camera.main.transform.position);
				this.Repeat();
			});
		});
	}
	private void Repeat()
	{
		this.MoveSlider();
	}
}
