/*
 * Lets a handle be moved by tilting the device. It stays as set up until the game manager reports
 * room 72 as active, then turns its body Dynamic once and pushes it every frame with the device
 * acceleration scaled by 2.
 */
using UnityEngine;

public class Door072DragRigidBody2D : MonoBehaviour
{
    private Rigidbody2D rigidBody;
    private bool isActive;

	void Start ()
    {
        rigidBody = GetComponent<Rigidbody2D>();
	}

	void Update ()
    {
        if(GameManager.Instance.GetActiveRoomId() == 72 && !isActive)
        {
            isActive = true;
            rigidBody.bodyType = RigidbodyType2D.Dynamic;
        }

	    if(isActive)
        {
            // The force is applied per rendered frame, so the push grows with the frame rate.
            rigidBody.AddForce(Input.acceleration * 2);
        }
	}
}
