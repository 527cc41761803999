/*
 * Plays a click, stops the tweens of the first 15 items and snaps each back to its recorded start
 * position, then lets the controller restore its cell records and tutorial hint. itemsController
 * needs at least 15 entries.
 */
using UnityEngine;

public class Door092Reset : MonoBehaviour {
    public Door092CellController cellController;
    public Door092Item[] itemsController;
    GameManager gameManager;
	// Use this for initialization
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
    public void Reset()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
        for (int i = 0; i < 15; i++)
        {
            LeanTween.cancel(itemsController[i].gameObject);
            itemsController[i].transform.localPosition = itemsController[i].startPos;
        }
        cellController.Reset();
    }
}
