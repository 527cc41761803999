/*
 * Caches which sides of the pipe on one grid square are open and asks the field controller to
 * re-test the grid when that pipe turns or changes.
 */
using UnityEngine;

public class Cell : MonoBehaviour {
    public static int CONNECTION_NORTH = 0;
    public static int CONNECTION_EAST = 1;
    public static int CONNECTION_SOUTH = 2;
    public static int CONNECTION_WEST = 3;

    public Pipe pipe;
    public FieldController controller;
    public int[] rightConnections;

    private int[] connections = new int[4];

    // Start is called before the first frame update
    void Start() {
        SetPipe(pipe);
    }

    public void SetPipe(Pipe targetPipe) {
        pipe = targetPipe;
        ReadConnections();
    }

    public void CheckPipe() {
        SetPipe(pipe);
    }

    void ReadConnections() {
        // Stores the pipe's own array; Pipe.Rotate builds a new one, so this must run again after
        // every turn or the checks read the old sides.
        connections = pipe.GetConnections();
    }

    public bool IsConnectionOpened(int connection) {
        // A side counts as open only when its entry equals 1.
        return connections[connection] == 1;
    }

    public void RotatePipe() {
        pipe.Rotate();
        ReadConnections();
        controller.CheckCombination();
    }

    public void ChangePipe() {
        ReadConnections();
        controller.CheckCombination();
    }
}
