/*
 * When released, this sets its sprite to "hummer" and disables itself.
 */
using UnityEngine;

public class Door090Hummer : MonoBehaviour
{
    public void OnRelease()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("hummer");
        enabled = false;
    }
}
