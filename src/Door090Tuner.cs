/*
 * Flips a tuner between two positions on each RotateTuner call, but only while the keyboard sits
 * left of its parent's origin. The switcher field holds the next position. Value 1 turns the tuner
 * to -45 degrees, slides and stretches the map over one second, locks the key and moves to 2.
 * Value 2 undoes all of that and goes back to 1. The tuner's own collider is off while the map
 * tween runs and comes back on when the tween completes, so clicks during the move are ignored.
 */
using UnityEngine;

public class Door090Tuner : MonoBehaviour {

	public GameObject map, key, keyboard;
    GameManager gameManager;
    int switcher = 1;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        

    }
	
	public void RotateTuner()
    {
        // At a keyboard local x of 0 or more the call does nothing at all, not even the click
        // sound.
        if (keyboard.transform.localPosition.x < 0)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
            switch (switcher)
            {
                case 1:
                    gameObject.GetComponent<Collider>().enabled = false;
                    transform.eulerAngles = new Vector3(0, 0, -45);
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    LeanTween.moveLocal(map, new Vector2(2.7f, 1.05f), 1f).setOnComplete(()=> {gameObject.GetComponent<Collider>().enabled = true;});
                    LeanTween.scaleY(map, 1.3f, 1f);
                    key.GetComponent<Collider>().enabled = false;
                    switcher++;
                    break;
                case 2:
                    gameObject.GetComponent<Collider>().enabled = false;
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                    LeanTween.moveLocal(map, new Vector2(2.03f, 0.78f), 1f).setOnComplete(() => { gameObject.GetComponent<Collider>().enabled = true; });
                    LeanTween.scaleY(map, 1f, 1f);
                    key.GetComponent<Collider>().enabled = true;
                    switcher = 1;
                    break;
            }
        }
        
    }
}
