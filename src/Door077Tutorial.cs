/*
 * Holds links to a map piece and the puzzle controller.
 */
using UnityEngine;

public class Door077Tutorial : MonoBehaviour {
    public Door077PuzzleItem itemController;
    public Door077PuzzleController puzzleController;

    public void Tutorial() {
    }
}
