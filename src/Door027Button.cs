/*
 * A steam button for the code lock. Pressing it locks the button group, sends its value to
 * Door027BtnController, and tints its steam sprites, which fade in and then out before the group
 * unlocks.
 */
using UnityEngine;
public class Door027Button : MonoBehaviour
{
	public tk2dSprite[] steams;
	public Door027Button[] btnControlelrs;
	
	public Door027BtnController controller;
	
	public Color color;
	
	public string value;
	
	public bool isWork;
	
	private GameManager gameManager;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void PressButton()
	{
		if (!this.isWork) {
			// Setting isWork on the group keeps the other buttons from registering until this
			// button's steam has faded.
			foreach (Door027Button button in this.btnControlelrs) {
				button.isWork = true;
			}
			AudioSource.PlayClipAtPoint(this.gameManager.sndClick, Camera.main.transform.position);
			this.controller.PutValue(this.value);
			this.GetComponent<Collider>().enabled = false;
			AudioSource.PlayClipAtPoint(this.gameManager.sndSnake, Camera.main.transform.position);
			foreach (tk2dSprite steam in this.steams) {
				steam.color = this.color;
				LeanTween.alpha(steam.gameObject, 1f, 0.5f).setOnComplete(delegate
				{
					// This is queued once per steam, so Timer runs that many times.
					this.Invoke("Timer", 0.5f);
				});
			}
		}
	}
	private void Timer()
	{
		// Only the fade of steams[0] restores the collider and unlocks the group. steams needs at
		// least three entries.
		LeanTween.alpha(this.steams[0].gameObject, 0f, 0.5f).setOnComplete(delegate
		{
			this.GetComponent<Collider>().enabled = true;
			foreach (Door027Button button in this.btnControlelrs) {
				button.isWork = false;
			}
		});
		LeanTween.alpha(this.steams[1].gameObject, 0f, 0.5f);
		LeanTween.alpha(this.steams[2].gameObject, 0f, 0.5f);
	}
}
