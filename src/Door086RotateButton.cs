/*
 * Moves one icon from each of three rotating disks around the ring: disk 0's front icon goes to
 * disk 1, disk 1's to disk 2, and disk 2's to disk 0. RoateItems does nothing unless all three
 * disk colliders are enabled, and Door086RotateDisk turns its collider off while it spins. The
 * method first reparents the icons. It then rewrites each disk's icons[0] to match the new owner
 * and snaps each arrived icon to a corner chosen from the receiving disk's current z angle. Last,
 * it asks itemsController to check the result.
 */
using UnityEngine;

public class Door086RotateButton : MonoBehaviour
{
    /// <summary>
    /// Indexes 0 to 2 are used throughout, so at least three disks must be assigned, each with a
    /// non-empty icons array.
    /// </summary>
    public Door086RotateDisk[] diskController;
    public Door086Controller itemsController;
    private GameManager gameManager;
    public RoomController controller;

    private void Start()
    {
        // Found by tag once at start and only used here for the click sound clip.
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    /// <summary>
    /// The snapshot is needed because the assignments below overwrite the slots they read. With A
    /// on disk 0, B on disk 1 and C on disk 2, the result is C, A, B, which matches the reparenting
    /// loop.
    /// </summary>
    private void ChangeItems()
    {
        GameObject[] buffer = new GameObject[3] {
            diskController[0].icons[0],
            diskController[1].icons[0],
            diskController[2].icons[0]
        };

        diskController[0].icons[0] = buffer[2];
        diskController[1].icons[0] = buffer[0];
        diskController[2].icons[0] = buffer[1];
    }
    public void RoateItems()
    {
        // A disk's collider is off during its 0.5 s turn tween, so this blocks moving icons while
        // any disk is turning.
        if (diskController[0].GetComponent<Collider>().enabled && 
            diskController[1].GetComponent<Collider>().enabled && 
            diskController[2].GetComponent<Collider>().enabled)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick2, Camera.main.transform.position);

            for (int i = 0; i < 3; i++)
            {
                // For i = 0 and 1, icons[0] moves to the next disk. For i = 2, the index i - 2 is
                // 0, so disk 2's front icon moves to disk 0. This has to run before ChangeItems,
                // while icons[0] still names each disk's old icon.
                if(i < 2) diskController[i].icons[0].transform.parent = diskController[i + 1].transform; 
                else diskController[i].icons[i - 2].transform.parent = diskController[0].transform; 
            }

            ChangeItems();
            // These run after ChangeItems so that icons[0] already refers to the icon that just
            // arrived on each disk.
            CheckDiskRotation0();
            CheckDiskRotation1();
            CheckDiskRotation2();

            itemsController.Check();
        }
    }

    /// <summary>
    /// Picks a local corner for disk 0's front icon from the disk's z angle, using windows of 0–10
    /// and ±10 around 90, 180 and 270. For example, z = 90 gives (-0.48, -0.48). An angle outside
    /// every window, such as 355, leaves the position as reparenting set it. A z of -1 puts the
    /// icon in front of the disk.
    /// </summary>
    private void CheckDiskRotation0()
    {
        if (diskController[0].transform.eulerAngles.z <= 10 && diskController[0].transform.eulerAngles.z >= 0)
            diskController[0].icons[0].transform.localPosition = new Vector3(0.48f, -0.48f, -1);
        else if (diskController[0].transform.eulerAngles.z <= 100 && diskController[0].transform.eulerAngles.z >= 80)
            diskController[0].icons[0].transform.localPosition = new Vector3(-0.48f, -0.48f, -1);
        else if (diskController[0].transform.eulerAngles.z <= 190 && diskController[0].transform.eulerAngles.z >= 170)
            diskController[0].icons[0].transform.localPosition = new Vector3(-0.48f, 0.48f, -1);
        else if (diskController[0].transform.eulerAngles.z <= 280 && diskController[0].transform.eulerAngles.z >= 260)
            diskController[0].icons[0].transform.localPosition = new Vector3(0.48f, 0.48f, -1);
    }
    /// <summary>
    /// Disk 1 uses windows centred on 45, 135, 225 and 315. For example, z = 45 puts the icon at
    /// (0.48, 0.48).
    /// </summary>
    private void CheckDiskRotation1()
    {
        if (diskController[1].transform.eulerAngles.z <= 55 && diskController[1].transform.eulerAngles.z >= 35)
            diskController[1].icons[0].transform.localPosition = new Vector3(0.48f, 0.48f, -1);
        else if (diskController[1].transform.eulerAngles.z <= 145 && diskController[1].transform.eulerAngles.z >= 125)
            diskController[1].icons[0].transform.localPosition = new Vector3(0.48f, -0.48f, -1);
        else if (diskController[1].transform.eulerAngles.z <= 235 && diskController[1].transform.eulerAngles.z >= 215)
            diskController[1].icons[0].transform.localPosition = new Vector3(-0.48f, -0.48f, -1);
        else if (diskController[1].transform.eulerAngles.z <= 325 && diskController[1].transform.eulerAngles.z >= 305)
            diskController[1].icons[0].transform.localPosition = new Vector3(-0.48f, 0.48f, -1);
    }
    /// <summary>
    /// Disk 2 uses the same angle windows as disk 0 but a shifted corner table: z = 0 gives (-0.48,
    /// -0.48) here instead of (0.48, -0.48).
    /// </summary>
    private void CheckDiskRotation2()
    {
        if (diskController[2].transform.eulerAngles.z <= 10 && diskController[2].transform.eulerAngles.z >= 0)
            diskController[2].icons[0].transform.localPosition = new Vector3(-0.48f, -0.48f, -1);
        else if (diskController[2].transform.eulerAngles.z <= 100 && diskController[2].transform.eulerAngles.z >= 80)
            diskController[2].icons[0].transform.localPosition = new Vector3(-0.48f, 0.48f, -1);
        else if (diskController[2].transform.eulerAngles.z <= 190 && diskController[2].transform.eulerAngles.z >= 170)
            diskController[2].icons[0].transform.localPosition = new Vector3(0.48f, 0.48f, -1);
        else if (diskController[2].transform.eulerAngles.z <= 280 && diskController[2].transform.eulerAngles.z >= 260)
            diskController[2].icons[0].transform.localPosition = new Vector3(0.48f, -0.48f, -1);
    }
}
