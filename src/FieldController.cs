/*
 * Tests whether the 4x4 pipe grid links both top corners to the outlet. Cells are stored row by
 * row. CheckCombination runs at start and after each turn or swap. When both entry cells (0,0) and
 * (0,3) reach cell (3,2) through matching open sides, it hides the field and the hint.
 */
using UnityEngine;

public class FieldController : MonoBehaviour {
    public Cell[] cells;
    public Pipe[] pipe;
    /// <summary>
    /// Grid side length; cells must hold at least 16 entries.
    /// </summary>
    private static int FIELD_SIZE = 4;
    public Door078Cap capController;
    public Door078Tutorial tutorialController;


    // Start is called before the first frame update
    void Start() {
        CheckCombination();
    }

    /// <summary>
    /// Called after a swap: refreshes each piece's saved home and re-reads every cell's pipe sides.
    /// </summary>
    public void CheckPos() {
        foreach (Pipe item in pipe) {
            item.GetComponent<Door078MovePipe>().CheckPos();
        }
        foreach (var cell in cells) {
            cell.CheckPipe();
        }
    }

    public void Tutorial() {
        tutorialController.Tutorial();
    }

    Cell GetCellByMatrixCoords(int row, int column) {
        // Row-major index: row 3, column 2 maps to cells[14].
        return cells[row * FIELD_SIZE + column];
    }

    /// <summary>
    /// Depth-first search from a cell toward (3,2). enterDirection is the side the search came in
    /// by, and it is not tried again. A step is taken only when both touching sides are open. One
    /// visited array is shared through a whole search, so each cell is entered once and loops end.
    /// </summary>
    bool IsPipeConnected(int row, int column, int enterDirection, bool[] visited = null) {
        // Reaching the outlet counts before the visited check.
        if (row == 3 && column == 2) {
            return true;
        }

        //searching path, each cell once
        visited = visited ?? new bool[cells.Length];
        if (visited[row * FIELD_SIZE + column]) {
            return false;
        }
        visited[row * FIELD_SIZE + column] = true;

        Cell cell = GetCellByMatrixCoords(row, column);

        //try north
        if (enterDirection != Cell.CONNECTION_NORTH && cell.IsConnectionOpened(Cell.CONNECTION_NORTH) && row - 1 >= 0 && GetCellByMatrixCoords(row - 1, column).IsConnectionOpened(Cell.CONNECTION_SOUTH)) {
            if (IsPipeConnected(row - 1, column, Cell.CONNECTION_SOUTH, visited)) {
                return true;
            }
        }

        //try east
        if (enterDirection != Cell.CONNECTION_EAST && cell.IsConnectionOpened(Cell.CONNECTION_EAST) && column + 1 < FIELD_SIZE && GetCellByMatrixCoords(row, column + 1).IsConnectionOpened(Cell.CONNECTION_WEST)) {
            if (IsPipeConnected(row, column + 1, Cell.CONNECTION_WEST, visited)) {
                return true;
            }
        }

        //try south
        if (enterDirection != Cell.CONNECTION_SOUTH && cell.IsConnectionOpened(Cell.CONNECTION_SOUTH) && row + 1 < FIELD_SIZE && GetCellByMatrixCoords(row + 1, column).IsConnectionOpened(Cell.CONNECTION_NORTH)) {
            if (IsPipeConnected(row + 1, column, Cell.CONNECTION_NORTH, visited)) {
                return true;
            }
        }

        //try west
        if (enterDirection != Cell.CONNECTION_WEST && cell.IsConnectionOpened(Cell.CONNECTION_WEST) && column - 1 >= 0 && GetCellByMatrixCoords(row, column - 1).IsConnectionOpened(Cell.CONNECTION_EAST)) {
            if (IsPipeConnected(row, column - 1, Cell.CONNECTION_EAST, visited)) {
                return true;
            }
        }

        return false;
    }

    public void CheckCombination() {
        // The outlet must open south and both entries must open north, or no search runs.
        if (!GetCellByMatrixCoords(3, 2).IsConnectionOpened(Cell.CONNECTION_SOUTH) || !GetCellByMatrixCoords(0, 0).IsConnectionOpened(Cell.CONNECTION_NORTH) || !GetCellByMatrixCoords(0, 3).IsConnectionOpened(Cell.CONNECTION_NORTH)) {
            return;
        }

        if (IsPipeConnected(0, 0, Cell.CONNECTION_NORTH) && IsPipeConnected(0, 3, Cell.CONNECTION_NORTH)) {
            capController.HideField();
            tutorialController.touch.SetActive(false);
        }
    }
}
