/*
 * Holds a pipe piece's four open-side flags and turns the piece a quarter turn.
 */
using UnityEngine;

public class Pipe : MonoBehaviour {
    public bool isRightPos;
    public int[] connections = new int[4];

    public void SetConnections(int[] targetConnections) {
        connections = targetConnections;
    }

    public int[] GetConnections() {
        return connections;
    }

    public void Rotate() {
        // A new array shifts each side one place: [1,0,0,0] (north open) becomes [0,1,0,0] (east
        // open).
        connections = new int[] { connections[3], connections[0], connections[1], connections[2] };

        GetComponent<Collider>().enabled = false;
        LeanTween.rotateZ(gameObject, transform.localEulerAngles.z - 90, 0.5f).setOnComplete(() => {
            GetComponent<Collider>().enabled = true;
        });
    }
}
