/*
 * A Unity component holding only two public booleans, isEndRight and isEndLeft.
 */
using UnityEngine;

public class Door079Wheel : MonoBehaviour {
	public bool isEndRight, isEndLeft;
}
