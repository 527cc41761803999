/*
 * Holds one grid slot's required, current and starting item. Restart puts back the item that was
 * current when Start ran.
 */
using UnityEngine;

public class Door092Cell : MonoBehaviour {
    public Door092Item requiredElement;
    public Door092Item currentElement;
    public Door092Item startElement;
    void Start()
    {
        startElement = currentElement;
    }

    public void Restart()
    {
        currentElement = startElement;
    }
}
