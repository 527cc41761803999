/*
 * Makes the machine dispense water after it has been shaken twice by dragging across it.
 */
using UnityEngine;

public class Door063WaterMachine : MonoBehaviour
{
    private bool isUsed;
    /// <summary>
    /// World-space cursor point at press time; drag distance is measured from here.
    /// </summary>
    private Vector2 prePos;

    /// <summary>
    /// Shake count. It is incremented before the shake tweens finish, so their callback sees the
    /// new value.
    /// </summary>
    private int i = 0;

    public GameObject water;

    private GameManager gameManager;

    public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();	
	}	

    public void OnDown()
    {        
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);

        prePos = Input.mousePosition;
        prePos = Camera.main.ScreenToWorldPoint(prePos);
        isUsed = true;
    }

    public void OnRelease()
    {
        isUsed = false;
    }

    void Update()
    {
        if (isUsed)
        {
            Vector2 postPos = Input.mousePosition;
            postPos = Camera.main.ScreenToWorldPoint(postPos);
            // A drag of more than 0.5 world units from the press point triggers a shake.
            if (Vector2.Distance(prePos, postPos) > 0.5f)
            {
                controller.tutorialAnimator.SetInteger("State", 0);

                AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);

                // Tilts to 3 degrees and back, 0.2 seconds each way, beeping at each step.
                LeanTween.rotateZ(gameObject, 3f, 0.2f).setOnComplete(() =>
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndBeep, Camera.main.transform.position);

                    LeanTween.rotateZ(gameObject, 0f, 0.2f).setOnComplete(() =>
                    {
                        // On the first shake, i is already 1 here, so the collider comes back for
                        // another try. On the second shake, i is 2 and the water appears.
                        if (i >= 2)
                        {
                            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);	
                            water.SetActive(true);

                            controller.tutorialAnimator.SetInteger("State", 2);
                            this.enabled = false;
                            GetComponent<Collider>().enabled = false;
                        }
                        else
                        {                            
                            GetComponent<Collider>().enabled = true;                            
                            controller.tutorialAnimator.SetInteger("State", 1);
                        }
                    });
                });                

                i ++;

                // Ending the press and keeping the collider off until the shake finishes stops one
                // drag from triggering several shakes.
                OnRelease();
                GetComponent<Collider>().enabled = false;
            }
        }
    }
}
