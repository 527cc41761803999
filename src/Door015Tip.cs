/*
 * A tip thumbnail. `ShowTip` grows it to the local origin at full scale, and `HideTip` shrinks it
 * back to its starting place at 0.26 by 0.31, each over half a second. While the tip is shown, the
 * tip's own collider is off and the close button's collider is on, and `HideTip` reverses this.
 * `isShow` is cleared only when the hide tween finishes, so a `ShowTip` during that tween is
 * ignored.
 */
using UnityEngine;

public class Door015Tip : MonoBehaviour 
{

	private bool isShow;
	private Vector3 startPos;
	public GameObject tip;
	public GameObject closedBtn;
	
	private GameManager gameManager;
	
	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent <GameManager>();
		// The start position is read once at `Start`, so `HideTip` returns the tip to wherever it
		// was placed in the scene.
		startPos = this.gameObject.transform.localPosition;
	}
	
	public void ShowTip()
	{
		if(!isShow)
		{
			isShow=true;
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocal(this.gameObject,Vector3.zero,0.5f);
			LeanTween.scale(this.gameObject,new Vector2(1f,1f),0.5f);
			tip.GetComponent<Renderer>().enabled=true;
			// Turning off the tip's collider stops further taps on the enlarged tip, so only the
			// close button responds.
			tip.GetComponent<Collider>().enabled=false;
			closedBtn.GetComponent<Collider>().enabled=true;
		}
	}
	
	public void HideTip()
	{
		if(isShow)
		{
			LeanTween.scale(this.gameObject,new Vector2(0.26f,0.31f),0.5f);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Camera.main.transform.position);
			LeanTween.moveLocal(this.gameObject,startPos,0.5f).setOnComplete(()=>{
				tip.GetComponent<Renderer>().enabled=false;
				tip.GetComponent<Collider>().enabled=true;
				closedBtn.GetComponent<Collider>().enabled=false;
				isShow=false;
			});
		}
	}
}
