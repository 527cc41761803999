/*
 * Swaps the stool sprite on OnUp, then disables this component.
 */
using UnityEngine;

public class Door061StoolItem : MonoBehaviour
{	
    public void OnUp()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("taburet_2");
        this.enabled = false;
    }
}
