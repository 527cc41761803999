using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds what a room's scene holds: the GameManager with its three inventory cells, the room with its
/// RoomController, tutorial and door, and objects with a collider, a renderer and a sprite; then plays it.</summary>
static class Scene
{
	public static GameManager Manager;
	public static RoomController Room;

	public static RoomController Start(int roomId)
	{
		// A fresh scene before anything is built, so nothing is left over from the last test.
		Host.NewScene();
		// Tagged so that code which looks the manager up by tag can find it.
		GameObject managerObject = new GameObject("GameManager") { tag = "GameManager" };
		Manager = managerObject.AddComponent<GameManager>();
		Manager.activeRoomId = roomId;
		Manager.inventoryController = managerObject.AddComponent<InventoryController>();
		Manager.inventoryController.cells = new InventoryCell[3];
		for (int i = 0; i < 3; i++)
		{
			// Cells are tagged Cell1 to Cell3 and placed at x -1, 0 and 1 along y -4.
			GameObject cell = new GameObject("Cell" + (i + 1)) { tag = "Cell" + (i + 1) };
			cell.transform.position = new Vector3(i - 1, -4, 0);
			Manager.inventoryController.cells[i] = cell.AddComponent<InventoryCell>();
		}
		Room = Add<RoomController>("Room" + roomId);
		Room.tutorialAnimator = Object("Tutorial").AddComponent<Animator>();
		Room.door = Object("Door");
		Room.door.transform.parent = Room.transform;
		return Room;
	}

	/// <summary>An object of the room, with a collider, a renderer and a sprite.</summary>
	public static GameObject Object(string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.AddComponent<Collider>();
		o.AddComponent<Renderer>();
		o.AddComponent<tk2dSprite>();
		return o;
	}

	public static GameObject Hidden(string name)
	{
		GameObject o = Object(name);
		o.SetActive(false);
		return o;
	}

	public static T Add<T>(string name, GameObject parent = null) where T : Component, new()
	{
		return Object(name, parent).AddComponent<T>();
	}

	/// <summary>Wires the room's RoomController into the script's controller field, as its scene does.</summary>
	public static T Wire<T>(T script) where T : Component
	{
		// Looks up a public instance field named "controller"; if the type has none, nothing is
		// set and the script is returned as it was.
		typeof(T).GetField("controller")?.SetValue(script, Room);
		return script;
	}

	/// <summary>A script with its tk2dUIItem wired as uiItem.</summary>
	public static T Control<T>(string name, GameObject parent = null) where T : tk2dUIBaseItemControl, new()
	{
		T control = Add<T>(name, parent);
		control.uiItem = control.gameObject.AddComponent<tk2dUIItem>();
		return control;
	}

	/// <summary>An item lying in the room that can be taken.</summary>
	public static PickedItem Item(string name, bool enabled = true)
	{
		PickedItem item = Add<PickedItem>(name);
		item.controller = Room;
		// Pass false for items that must not be taken yet.
		item.enabled = enabled;
		return item;
	}

	/// <summary>Taps the item in the room, then in the inventory: it is taken and selected.</summary>
	public static PickedItem Use(PickedItem item)
	{
		// The first click takes the item, the second selects it in the inventory.
		item.Click();
		item.Click();
		return item;
	}

	public static PickedItem Use(string name)
	{
		PickedItem item = Item(name);
		Frame();
		return Use(item);
	}

	public static void Frame() { Host.Frame(); }

	public static void Run(float seconds) { Host.Run(seconds); }

	/// <summary>Presses the item's touch at a world point, drags it through the given points frame by frame, and releases it.</summary>
	public static void Drag(tk2dUIItem item, params Vector2[] world)
	{
		// At least one point is needed; the press and the first move both use world[0].
		item.Press(Screen(world[0]));
		foreach (Vector2 point in world)
		{
			item.Move(Screen(point));
			Frame();
		}
		item.Release();
		Frame();
	}

	public static Vector2 Screen(Vector2 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}

	public static int State { get { return Room.tutorialAnimator.GetInteger("State"); } }

	/// <summary>The door has opened and the next room is saved.</summary>
	public static void AssertOpened(int nextRoom)
	{
		// Gives the door five seconds to finish opening.
		Run(5);
		// In these tests 2 means open and 0 means shut.
		Assert.Equal(2, Manager.GetDoorState());
		Assert.Equal(nextRoom, PlayerPrefs.GetInt("LastOpenedRoomID"));
		// The room number is padded to three digits: 85 gives "Room085State".
		Assert.Equal(1, PlayerPrefs.GetInt("Room" + nextRoom.ToString("000") + "State"));
	}

	public static void AssertShut()
	{
		Assert.Equal(0, Manager.GetDoorState());
	}

	public static void AssertClosed()
	{
		Run(2);
		Assert.Equal(0, Manager.GetDoorState());
		// Defaults to 1, so the check also passes when no room has been saved.
		Assert.Equal(1, PlayerPrefs.GetInt("LastOpenedRoomID", 1));
	}
}
