/*
 * Marks a gear item as placed once it lies within 0.1 (x/y only) of its target gear. It then
 * disables its collider and itself, so isRight stays true from then on.
 */
using UnityEngine;

public class Door071ItemGear : MonoBehaviour
{
    public bool isRight;
    public GameObject gear;

	void Update ()
    {
        if (Vector2.Distance(gear.transform.position, transform.position) < 0.1f)
        {
            isRight = true;
            GetComponent<Collider>().enabled = false;
            enabled = false;
        }

        else
        {
            isRight = false;
        }
	}
}
