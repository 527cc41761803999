/*
 * When released, this shows its renderer and disables itself.
 */
using UnityEngine;

public class Door088ToolItem : MonoBehaviour
{
    public void OnRelease()
    {
        GetComponent<Renderer>().enabled = true;
        enabled = false;
    }
}
