/*
 * When released, this sets the basket sprite to "basket", shows its own renderer and disables
 * itself.
 */
using UnityEngine;

public class Door087PlenkaItem : MonoBehaviour
{
    public GameObject basket;
    public void OnRelease()
    {
        basket.GetComponent<tk2dSprite>().SetSprite("basket");
        GetComponent<Renderer>().enabled = true;
        enabled = false;
    }
}
