/*
 * Places a hand hint on the next step of the pipe puzzle. Tutorial first refreshes each pipe's
 * isRightPos flag, then walks eight pipe and cell pairs in order. For the first pipe not in its
 * target cell, the hint loops from the pipe to that cell. For the first pipe that is in place but
 * turned wrong, the hint sits still on the pipe to mark it for a tap. When all eight pairs are
 * right, the hint is left untouched.
 */
using UnityEngine;

public class Door078Tutorial : MonoBehaviour {
    /// <summary>
    /// Target cells, index-matched with pipes; indices 0 to 7 are read, so both arrays need at
    /// least eight entries.
    /// </summary>
    public Cell[] cells;
    public Pipe[] pipes;
    /// <summary>
    /// Hint object that is moved or parked here; FieldController hides it once the grid is solved.
    /// </summary>
    public GameObject touch;

    public void Tutorial() {
        // Must run first so the isRightPos checks below reflect the current rotations.
        CheckRotation();

        // A pipe is placed when its mover's cell is the target cell for that index. Example: pipes
        // 0 and 1 placed and turned right, with pipe 2 in another cell, make the hint loop from
        // pipes[2] to cells[2].
        if (cells[0] == pipes[0].GetComponent<Door078MovePipe>().cell) {
            if (pipes[0].isRightPos) {
                // Each deeper level means every earlier pair is placed and turned correctly.
                if (cells[1] == pipes[1].GetComponent<Door078MovePipe>().cell) {
                    if (pipes[1].isRightPos) {
                        if (cells[2] == pipes[2].GetComponent<Door078MovePipe>().cell) {
                            if (pipes[2].isRightPos) {
                                if (cells[3] == pipes[3].GetComponent<Door078MovePipe>().cell) {
                                    if (pipes[3].isRightPos) {
                                        if (cells[4] == pipes[4].GetComponent<Door078MovePipe>().cell) {
                                            if (pipes[4].isRightPos) {
                                                if (cells[5] == pipes[5].GetComponent<Door078MovePipe>().cell) {
                                                    if (pipes[5].isRightPos) {
                                                        if (cells[6] == pipes[6].GetComponent<Door078MovePipe>().cell) {
                                                            if (pipes[6].isRightPos) {
                                                                if (cells[7] == pipes[7].GetComponent<Door078MovePipe>().cell) {
                                                                    // Every pair is correct: nothing is done here, so
                                                                    // the hint stays where the previous call left it.
                                                                    if (pipes[7].isRightPos) {
                                                                    } else {
                                                                        // Wrong rotation: cancelling stops any loop, and
                                                                        // parking the hint on the pipe shows it needs a tap,
                                                                        // which turns it 90 degrees.
                                                                        LeanTween.cancel(touch);
                                                                        touch.transform.localPosition = pipes[7].transform.localPosition;
                                                                    }
                                                                } else {
                                                                    // Wrong cell: the hint loops from the pipe to its
                                                                    // target cell to show the drag.
                                                                    LeanTween.cancel(touch);
                                                                    touch.transform.localPosition = pipes[7].transform.localPosition;
                                                                    LeanTween.moveLocal(touch, cells[7].transform.localPosition, 1f).setLoopClamp();
                                                                }
                                                            } else {
                                                                LeanTween.cancel(touch);
                                                                touch.transform.localPosition = pipes[6].transform.localPosition;
                                                            }
                                                        } else {
                                                            LeanTween.cancel(touch);
                                                            touch.transform.localPosition = pipes[6].transform.localPosition;
                                                            LeanTween.moveLocal(touch, cells[6].transform.localPosition, 1f).setLoopClamp();
                                                        }
                                                    } else {
                                                        LeanTween.cancel(touch);
                                                        touch.transform.localPosition = pipes[5].transform.localPosition;
                                                    }
                                                } else {
                                                    LeanTween.cancel(touch);
                                                    touch.transform.localPosition = pipes[5].transform.localPosition;
                                                    LeanTween.moveLocal(touch, cells[5].transform.localPosition, 1f).setLoopClamp();
                                                }
                                            } else {
                                                LeanTween.cancel(touch);
                                                touch.transform.localPosition = pipes[4].transform.localPosition;
                                            }
                                        } else {
                                            LeanTween.cancel(touch);
                                            touch.transform.localPosition = pipes[4].transform.localPosition;
                                            LeanTween.moveLocal(touch, cells[4].transform.localPosition, 1f).setLoopClamp();
                                        }
                                    } else {
                                        LeanTween.cancel(touch);
                                        touch.transform.localPosition = pipes[3].transform.localPosition;
                                    }
                                } else {
                                    LeanTween.cancel(touch);
                                    touch.transform.localPosition = pipes[3].transform.localPosition;
                                    LeanTween.moveLocal(touch, cells[3].transform.localPosition, 1f).setLoopClamp();
                                }
                            } else {
                                LeanTween.cancel(touch);
                                touch.transform.localPosition = pipes[2].transform.localPosition;
                            }
                        } else {
                            LeanTween.cancel(touch);
                            touch.transform.localPosition = pipes[2].transform.localPosition;
                            LeanTween.moveLocal(touch, cells[2].transform.localPosition, 1f).setLoopClamp();
                        }
                    } else {
                        LeanTween.cancel(touch);
                        touch.transform.localPosition = pipes[1].transform.localPosition;
                    }
                } else {
                    LeanTween.cancel(touch);
                    touch.transform.localPosition = pipes[1].transform.localPosition;
                    LeanTween.moveLocal(touch, cells[1].transform.localPosition, 1f).setLoopClamp();
                }
            } else {
                LeanTween.cancel(touch);
                touch.transform.localPosition = pipes[0].transform.localPosition;
            }
        } else {
            // pipes[0] is not in cells[0], so the first step shown is dragging it there.
            LeanTween.cancel(touch);
            touch.transform.localPosition = pipes[0].transform.localPosition;
            LeanTween.moveLocal(touch, cells[0].transform.localPosition, 1f).setLoopClamp();
        }
    }

    /// <summary>
    /// Sets isRightPos on the pipe now in each of the first eight cells; the flag is true only when
    /// all four open sides match rightConnections.
    /// </summary>
    void CheckRotation() {
        for (int i = 0; i < 8; i++) {
            // Cells with an empty rightConnections are skipped, so their pipe keeps its old flag;
            // a non-empty one must hold four entries.
            if (cells[i].rightConnections.Length > 0) {
                // Reads pipe.connections directly rather than the cell's cached copy, so a freshly
                // rotated pipe is read correctly. Example: target [0,1,0,1] matches a pipe with
                // [0,1,0,1] but not its quarter turn [1,0,1,0].
                if (cells[i].pipe.connections[0] == cells[i].rightConnections[0]) {
                    if (cells[i].pipe.connections[1] == cells[i].rightConnections[1]) {
                        if (cells[i].pipe.connections[2] == cells[i].rightConnections[2]) {
                            if (cells[i].pipe.connections[3] == cells[i].rightConnections[3]) {
                                cells[i].pipe.isRightPos = true;
                            } else {
                                cells[i].pipe.isRightPos = false;
                            }
                        } else {
                            cells[i].pipe.isRightPos = false;
                        }
                    } else {
                        cells[i].pipe.isRightPos = false;
                    }
                } else {
                    cells[i].pipe.isRightPos = false;
                }
            }
        }
    }
}
