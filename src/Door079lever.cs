/*
 * Flips a lever sprite each time Lever is called and sets the tutorial animator state from the
 * flip direction and the wheel's end flags.
 */
using UnityEngine;

public class Door079lever : MonoBehaviour {
    public RoomController controller;
    public Door079Wheel wheelController;
    GameManager gameManager;

    // Start is called before the first frame update
    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Lever() {
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);
        // A positive x scale flips to -1 and sets state 2, or 3 if the wheel is at its right end;
        // flipping back sets 1, or 3 at the left end.
        if (gameObject.GetComponent<tk2dSprite>().scale.x > 0) {
            gameObject.GetComponent<tk2dSprite>().scale = new Vector2(-1, 1);
            if (!wheelController.isEndRight) {
                controller.tutorialAnimator.SetInteger("State", 2);
            } else {
                controller.tutorialAnimator.SetInteger("State", 3);
            }
        } else {
            gameObject.GetComponent<tk2dSprite>().scale = new Vector2(1, 1);
            if (!wheelController.isEndLeft) {
                controller.tutorialAnimator.SetInteger("State", 1);
            } else {
                controller.tutorialAnimator.SetInteger("State", 3);
            }
        }
    }
}
