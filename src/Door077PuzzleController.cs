/*
 * Guides the player through a twelve-slot map puzzle with a looping hand hint. A slot counts as
 * filled when its renderer in puzzles is enabled. Check finds the first empty slot k and moves the
 * hint from items[k] to puzzles[k] over 1 s, repeating. It is called when the map slides in and
 * after each piece snaps into place. Once every slot is filled it stops the hint, restores the
 * tutorial animator and asks the map to hide.
 */
using UnityEngine;

public class Door077PuzzleController : MonoBehaviour {
    /// <summary>
    /// Target slots, index-matched with items; indices 0 to 11 are read, so both arrays need at
    /// least twelve entries.
    /// </summary>
    public GameObject[] puzzles;
    public GameObject[] items;
    GameManager gameManager;
    public RoomController controller;
    public Door077Map mapController;
    /// <summary>
    /// Hint object moved by the looping tweens.
    /// </summary>
    public GameObject touch;

    // Start is called before the first frame update
    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void Check() {
        // Each nested level means every earlier slot is filled. A level starts the hint toward its
        // own slot, and the level below cancels that tween if the slot is filled too, so only the
        // tween for the first empty slot survives. Example: slots 0 to 2 filled and 3 empty leaves
        // the hint looping from items[3] to puzzles[3].
        if (puzzles[0].GetComponent<Renderer>().enabled) {
            // Cancel first so tweens never stack on the hint.
            LeanTween.cancel(touch);
            touch.transform.localPosition = items[1].transform.localPosition;
            // setLoopClamp restarts from the start point on each cycle instead of moving back and
            // forth.
            LeanTween.moveLocal(touch, puzzles[1].transform.localPosition, 1f).setLoopClamp();
            if (puzzles[1].GetComponent<Renderer>().enabled) {
                LeanTween.cancel(touch);
                touch.transform.localPosition = items[2].transform.localPosition;
                LeanTween.moveLocal(touch, puzzles[2].transform.localPosition, 1f).setLoopClamp();
                if (puzzles[2].GetComponent<Renderer>().enabled) {
                    LeanTween.cancel(touch);
                    touch.transform.localPosition = items[3].transform.localPosition;
                    LeanTween.moveLocal(touch, puzzles[3].transform.localPosition, 1f).setLoopClamp();
                    if (puzzles[3].GetComponent<Renderer>().enabled) {
                        LeanTween.cancel(touch);
                        touch.transform.localPosition = items[4].transform.localPosition;
                        LeanTween.moveLocal(touch, puzzles[4].transform.localPosition, 1f).setLoopClamp();
                        if (puzzles[4].GetComponent<Renderer>().enabled) {
                            LeanTween.cancel(touch);
                            touch.transform.localPosition = items[5].transform.localPosition;
                            LeanTween.moveLocal(touch, puzzles[5].transform.localPosition, 1f).setLoopClamp();
                            if (puzzles[5].GetComponent<Renderer>().enabled) {
                                LeanTween.cancel(touch);
                                touch.transform.localPosition = items[6].transform.localPosition;
                                LeanTween.moveLocal(touch, puzzles[6].transform.localPosition, 1f).setLoopClamp();
                                if (puzzles[6].GetComponent<Renderer>().enabled) {
                                    LeanTween.cancel(touch);
                                    touch.transform.localPosition = items[7].transform.localPosition;
                                    LeanTween.moveLocal(touch, puzzles[7].transform.localPosition, 1f).setLoopClamp();
                                    if (puzzles[7].GetComponent<Renderer>().enabled) {
                                        LeanTween.cancel(touch);
                                        touch.transform.localPosition = items[8].transform.localPosition;
                                        LeanTween.moveLocal(touch, puzzles[8].transform.localPosition, 1f).setLoopClamp();
                                        if (puzzles[8].GetComponent<Renderer>().enabled) {
                                            LeanTween.cancel(touch);
                                            touch.transform.localPosition = items[9].transform.localPosition;
                                            LeanTween.moveLocal(touch, puzzles[9].transform.localPosition, 1f).setLoopClamp();
                                            if (puzzles[9].GetComponent<Renderer>().enabled) {
                                                LeanTween.cancel(touch);
                                                touch.transform.localPosition = items[10].transform.localPosition;
                                                LeanTween.moveLocal(touch, puzzles[10].transform.localPosition, 1f).setLoopClamp();
                                                if (puzzles[10].GetComponent<Renderer>().enabled) {
                                                    LeanTween.cancel(touch);
                                                    touch.transform.localPosition = items[11].transform.localPosition;
                                                    LeanTween.moveLocal(touch, puzzles[11].transform.localPosition, 1f).setLoopClamp();
                                                    // All twelve slots are filled: the hint stops and
                                                    // the map is hidden, which turns it into a pickable
                                                    // item.
                                                    if (puzzles[11].GetComponent<Renderer>().enabled) {
                                                        LeanTween.cancel(touch);
                                                        // Re-enabled here because the else branch below
                                                        // switches it off.
                                                        controller.tutorialAnimator.enabled = true;
                                                        controller.tutorialAnimator.SetInteger("State", 0);
                                                        mapController.HideMap();
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        } else {
            // Nothing placed yet: the tutorial animator is switched off so only this hand hint
            // shows, and the hint is activated here because the deeper levels never call
            // SetActive.
            controller.tutorialAnimator.enabled = false;

            touch.SetActive(true);
            LeanTween.cancel(touch);
            touch.transform.localPosition = items[0].transform.localPosition;
            LeanTween.moveLocal(touch, puzzles[0].transform.localPosition, 1f).setLoopClamp();
        }
    }
}
