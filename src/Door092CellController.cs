/*
 * Runs a 4 by 4 sliding puzzle. A pressed item calls GetCellByMatrixCoords to record its cell. On
 * release it calls CheckCell with a one-step direction. A move happens only into an empty
 * neighbour: the item tweens there, the cell records swap, and when the tween finishes every cell
 * is compared with its required item. A full match reveals item16, locks the items and opens the
 * door with progress saved. While the tutorial animator sits at local x 0, a looping hint pointer
 * follows the scripted move list a.
 */
using UnityEngine;

public class Door092CellController : MonoBehaviour {
    /// <summary>
    /// Side length of the square grid. Index i is column i % 4 and row i / 4, so index 9 is column
    /// 1, row 2.
    /// </summary>
    private static int FIELD_SIZE = 4;
    /// <summary>
    /// Indexed 0 to 15 in row-major order by every loop and by CheckItems.
    /// </summary>
    public Door092Cell[] cells;
    /// <summary>
    /// x, y and id describe the cell of the most recently pressed item and carry over from press to
    /// release. tutorialStep counts moves made while the tutorial shows.
    /// </summary>
    int x, y, id, tutorialStep;
    GameManager gameManager;
    public RoomController controller;
    public GameObject switchLevelRegion, item16, reset, touch;
    /// <summary>
    /// Scripted source-cell ids: tutorial step n matches when id equals a[n-1], and the last step
    /// reads a[45].
    /// </summary>
    public int[] a;
    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        
    }
    /// <summary>
    /// Scans all 16 cells for the one whose current item has targetItem's name, stores its index in
    /// id, then derives the row and column. If no cell matches, id keeps the value from the
    /// previous press. Door092Item.OnDown ignores the returned cell, so what counts is the update
    /// to id, x and y.
    /// </summary>
    public Door092Cell GetCellByMatrixCoords(Door092Item targetItem)
    {

        for (int i = 0; i < 16; i++)
        {
            if (cells[i].currentElement != null)
            {
                if (targetItem.name == cells[i].currentElement.name)
                {
                    id = i;
                }
            }
        }
        // For id 6: y = 6 / 4 = 1 and x = 6 - 1 * 4 = 2.
        y = id / FIELD_SIZE;
        x = id - y * FIELD_SIZE;
        // The returned cell comes from the number in the item's name starting at character 7,
        // minus one, not from id. int.Parse throws if that text is not an integer, and the number
        // must be between 1 and 16 to index cells.
        return cells[int.Parse(targetItem.name.Substring(7)) - 1];
    }


    /// <summary>
    /// tempX and tempY are one-step offsets from the grabbed cell, and a target off the grid is
    /// dropped. From x 3, y 0, an offset of (1, 0) gives column 4 and nothing happens, while (0, 1)
    /// targets id 7.
    /// </summary>
    public void CheckCell(int tempX, int tempY)
    {
        if (x + tempX >= 0 && x + tempX < FIELD_SIZE && y + tempY >= 0 && y + tempY < FIELD_SIZE)
        {
            ExchangeItems(CoordsToId(x + tempX, y + tempY));
        }
    }
    /// <summary>
    /// Row-major index: column 2, row 3 gives 3 * 4 + 2 = 14.
    /// </summary>
    private int CoordsToId(int x, int y)
    {
        return y * FIELD_SIZE + x;
    }

    /// <summary>
    /// Moves the grabbed item only when the target cell is empty; otherwise nothing happens.
    /// Tutorial runs first, while id still names the source cell, because its checks compare id
    /// with the script. The cell records change at once, before the half-second tween ends.
    /// CheckItems waits for the tween to complete.
    /// </summary>
    void ExchangeItems(int currentCellId)
    {
        if (cells[currentCellId].currentElement == null)
        {
            Tutorial();
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            var targetPos = cells[currentCellId].transform.position;
            LeanTween.move(cells[id].currentElement.gameObject, targetPos, 0.5f).setOnComplete(()=> { CheckItems(); });
            // The target cell takes the item and the source is emptied, so the number of empty
            // cells never changes.
            cells[currentCellId].currentElement = cells[id].currentElement;
            cells[id].currentElement = null;
        }
    }

    /// <summary>
    /// Compares each of the 16 cells' current item with its required item by reference. A cell
    /// whose required item is null matches only when it is empty.
    /// </summary>
    void CheckItems()
    {
        if (cells[0].currentElement == cells[0].requiredElement && cells[1].currentElement == cells[1].requiredElement && cells[2].currentElement == cells[2].requiredElement &&
          cells[3].currentElement == cells[3].requiredElement && cells[4].currentElement == cells[4].requiredElement && cells[5].currentElement == cells[5].requiredElement &&
          cells[6].currentElement == cells[6].requiredElement && cells[7].currentElement == cells[7].requiredElement && cells[8].currentElement == cells[8].requiredElement &&
          cells[9].currentElement == cells[9].requiredElement && cells[10].currentElement == cells[10].requiredElement && cells[11].currentElement == cells[11].requiredElement &&
          cells[12].currentElement == cells[12].requiredElement && cells[13].currentElement == cells[13].requiredElement && cells[14].currentElement == cells[14].requiredElement &&
          cells[15].currentElement == cells[15].requiredElement)
        {
            Debug.Log("You Winer");
            item16.SetActive(true);            
            // Switches off the colliders of the items in cells 0 to 14 so they can no longer be
            // swiped. Cell 15 is outside the loop.
            for (int i = 0; i < 15; i++)
            {
                cells[i].currentElement.GetComponent<Collider>().enabled = false;
            }
            OpenThisDoor();
        }
    }

    /// <summary>
    /// Moves the switch-level region to its parent's origin, opens the door, raises
    /// LastOpenedRoomID to at least 93, marks Room093State, saves, and then disables this
    /// component.
    /// </summary>
    void OpenThisDoor()
    {
        switchLevelRegion.transform.localPosition = Vector3.zero;
        controller.OpenDoor();
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 93)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 93);
        }
        PlayerPrefs.SetInt("Room093State", 1);
        PlayerPrefs.Save();
        enabled = false;
    }

    /// <summary>
    /// Restores every cell record to its starting item. Item transforms are moved separately, by
    /// Door092Reset, before it calls this method.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < 16; i++)
        {
            cells[i].Restart();
        }

        // The hint restarts only while the tutorial animator's transform sits at local x 0. The
        // pointer loops from cell 12 to cell 8 again and tutorialStep goes back to 0, so the
        // script starts over.
        if (controller.tutorialAnimator.transform.localPosition.x == 0)
        {
            LeanTween.cancel(touch);
            touch.transform.position = cells[12].transform.position;
            LeanTween.move(touch, cells[8].transform.position, 1f).setLoopClamp();
            tutorialStep = 0;
        }
    }
	
    /// <summary>
    /// Called just before each successful move, with id naming the cell being left. It counts the
    /// move and checks it against the script. On a match, the pointer is cancelled, placed on one
    /// cell and looped for one second toward another, showing the next move. Step 46 hides the
    /// pointer instead. Any move that misses the script parks the pointer on the reset button.
    /// tutorialStep has still counted that move, and Reset is what sets it back to 0.
    /// </summary>
    void Tutorial()
    {
        if (controller.tutorialAnimator.transform.localPosition.x == 0)
        {
            // Counted for every move while the tutorial shows, whether or not it matches.
            tutorialStep++;
            // First move: tutorialStep becomes 1. If id equals a[0], the pointer jumps to cell 13
            // and slides toward cell 12.
            if (id == a[0] && tutorialStep == 1)
            {
                // Each branch cancels the running loop on touch first, so only one tween drives
                // the pointer at a time.
                LeanTween.cancel(touch);
                touch.transform.position = cells[13].transform.position;
                LeanTween.move(touch, cells[12].transform.position, 1f).setLoopClamp();            
            }
            else if (id == a[1] && tutorialStep == 2)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[13].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[2] && tutorialStep == 3)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[5].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[3] && tutorialStep == 4)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[1].transform.position;
                LeanTween.move(touch, cells[5].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[4] && tutorialStep == 5)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[0].transform.position;
                LeanTween.move(touch, cells[1].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[5] && tutorialStep == 6)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[4].transform.position;
                LeanTween.move(touch, cells[0].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[6] && tutorialStep == 7)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[8].transform.position;
                LeanTween.move(touch, cells[4].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[7] && tutorialStep == 8)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[12].transform.position;
                // Step 8 shows the same 12-to-8 hint that Reset starts from.
                LeanTween.move(touch, cells[8].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[8] && tutorialStep == 9)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[13].transform.position;
                LeanTween.move(touch, cells[12].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[9] && tutorialStep == 10)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[14].transform.position;
                LeanTween.move(touch, cells[13].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[10] && tutorialStep == 11)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[10].transform.position;
                LeanTween.move(touch, cells[14].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[11] && tutorialStep == 12)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[6].transform.position;
                LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[12] && tutorialStep == 13)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[5].transform.position;
                LeanTween.move(touch, cells[6].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[13] && tutorialStep == 14)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[1].transform.position;
                LeanTween.move(touch, cells[5].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[14] && tutorialStep == 15)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[0].transform.position;
                LeanTween.move(touch, cells[1].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[15] && tutorialStep == 16)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[4].transform.position;
                LeanTween.move(touch, cells[0].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[16] && tutorialStep == 17)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[5].transform.position;
                LeanTween.move(touch, cells[4].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[17] && tutorialStep == 18)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[5].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[18] && tutorialStep == 19)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[8].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[19] && tutorialStep == 20)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[12].transform.position;
                LeanTween.move(touch, cells[8].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[20] && tutorialStep == 21)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[13].transform.position;
                LeanTween.move(touch, cells[12].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[21] && tutorialStep == 22)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[13].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[22] && tutorialStep == 23)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[5].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[23] && tutorialStep == 24)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[6].transform.position;
                LeanTween.move(touch, cells[5].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[24] && tutorialStep == 25)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[10].transform.position;
                LeanTween.move(touch, cells[6].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[25] && tutorialStep == 26)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[14].transform.position;
                LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[26] && tutorialStep == 27)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[13].transform.position;
                LeanTween.move(touch, cells[14].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[27] && tutorialStep == 28)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[13].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[28] && tutorialStep == 29)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[5].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[29] && tutorialStep == 30)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[6].transform.position;
                LeanTween.move(touch, cells[5].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[30] && tutorialStep == 31)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[10].transform.position;
                LeanTween.move(touch, cells[6].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[31] && tutorialStep == 32)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[32] && tutorialStep == 33)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[13].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[33] && tutorialStep == 34)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[14].transform.position;
                LeanTween.move(touch, cells[13].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[34] && tutorialStep == 35)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[10].transform.position;
                LeanTween.move(touch, cells[14].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[35] && tutorialStep == 36)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[6].transform.position;
                LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[36] && tutorialStep == 37)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[5].transform.position;
                LeanTween.move(touch, cells[6].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[37] && tutorialStep == 38)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[5].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[38] && tutorialStep == 39)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[10].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[39] && tutorialStep == 40)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[14].transform.position;
                LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[40] && tutorialStep == 41)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[13].transform.position;
                LeanTween.move(touch, cells[14].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[41] && tutorialStep == 42)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[9].transform.position;
                LeanTween.move(touch, cells[13].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[42] && tutorialStep == 43)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[10].transform.position;
                LeanTween.move(touch, cells[9].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[43] && tutorialStep == 44)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[11].transform.position;
                LeanTween.move(touch, cells[10].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[44] && tutorialStep == 45)
            {
                LeanTween.cancel(touch);
                touch.transform.position = cells[15].transform.position;
                LeanTween.move(touch, cells[11].transform.position, 1f).setLoopClamp();
            }
            else if (id == a[45] && tutorialStep == 46)
            {
                // After the last scripted move the pointer is stopped and hidden. Reset does not
                // reactivate it.
                LeanTween.cancel(touch);
                touch.SetActive(false);
            }
            else
            {
                // Any step past 46 also lands here and moves the hidden pointer.
                LeanTween.cancel(touch);
                touch.transform.position = reset.transform.position;
            }
        }
    }

}
