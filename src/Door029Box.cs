/*
 * Opens the box on click: it swaps to the "box_2" sprite, reveals the tool and disables the
 * collider so the box opens only once.
 */
using UnityEngine;
public class Door029Box : MonoBehaviour
{
	public GameObject tool;
	
	public RoomController controller;
	
	private GameManager gameManager;
	
	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	public void OpenBox()
	{
		this.gameObject.GetComponent<tk2dSprite>().SetSprite("box_2");
		AudioSource.PlayClipAtPoint(this.gameManager.sndClick2, Camera.main.transform.position);
		this.tool.SetActive(true);
		this.GetComponent<Collider>().enabled = false;
	}
}
